/*
 * Runs the vehicle details page. A postback binds the posted form into a VehicleDetailsVM,
 * rewrites zip codes into database form and dispatches on the pressed button. The proceed path
 * builds vehicle, supplement, registrant, address, document and sales-tax fee objects, either from
 * the form or from stored records. It validates them through the vehicle query service and passes
 * them to a vehicle command-service operation chosen by webContext.IrpFunction, VehSupp and
 * ForUpdateChk. Errors collect in the controller-wide errors collection, and after each save the
 * session number, transaction id and DMS popup URL are copied from the session context back into
 * webContext. A successful save returns a redirect; otherwise the details view is rendered again
 * with the entered model.
 */
#region 

using System;
using System.Collections.Generic;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region DI


        #endregion

        #region Member Variables


        #endregion

        /// <summary>
        /// Handles the UI Details and other user interactions for a vehicle page.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        private ActionResult HandleVehicleDetailsView(IFormCollection incommingFormCollection)
        {
            // Stays null when the request is not a postback or when the button is neither BACK nor
            // PROCEED; in that case this method returns null, because no view fallback is applied
            // here.
            ActionResult result = null;

            // A new model is created on every request; on a non-postback request it skips binding
            // and goes straight to BindPostUIState.
            var vm = new VehicleDetailsVM();


            if (IsPostBack)
            {
                // Wait() blocks on the asynchronous binding because this handler is synchronous.
                // ModelState is cleared right after, so binding failures from this step do not
                // reach the ModelState.IsValid check in the Proceed handler.
                TryUpdateModelAsync(vm).Wait();
                ModelState.Clear();
                // BindPreUIState and InitModel run after binding and before the zip rewriting, so
                // they see the values exactly as posted.
                BindPreUIState(vm);
                InitModel(vm);

                // The first US DOT change address entry must exist here, because it is indexed
                // without a null check; its zip is rewritten only when it is not blank.
                if (!string.IsNullOrWhiteSpace(vm.UsDotChangeAddress[0].Zip))
                    vm.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(vm.UsDotChangeAddress[0].Zip);

                // DomicileAddress may be null. Only its first entry is rewritten, and only when
                // that zip is not blank.
                if (vm.DomicileAddress != null && !string.IsNullOrWhiteSpace(vm.DomicileAddress[0].Zip))
                    vm.DomicileAddress[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(vm.DomicileAddress[0].Zip);

                // Only BACK and PROCEED are handled; any other button name leaves result null.
                switch (vm.form_button_Name)
                {
                    case Buttons.BACK:
                        result = VehicleDetailsView_Back(vm);
                        break;
                    case Buttons.PROCEED:
                        result = VehicleDetailsView_Proceed(vm);
                        break;
                      
                }
            }

            // Runs for postbacks and plain requests alike, after the button handler, so the UI
            // state is rebuilt even when the handler returned a redirect.
            BindPostUIState(vm);
            // errors is the controller-wide collection that the Proceed handler fills with
            // tax-service, purchase-price and validation errors; it is passed on here once
            // processing ends.
            SetErrors(errors);

            return result;
        }

        /// <summary>
        /// Handles the proceed button request when declining vehicle details in the UI before saving.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private ActionResult VehicleDetailsView_Proceed(VehicleDetailsVM vehicleDetailsVM)
        {
            // result stays null until a redirect is chosen. The EXIT block turns a null result
            // into the details view with the same model, so every path that does not save
            // re-renders the page with the entered values.
            ActionResult result = null;
            // Holds the output of queryService.validate in the AXV branch and in the branch for
            // other functions.
            AppErrors appErrors = new AppErrors();

            // StkrType is overwritten with a single space before any DTO is mapped from the model.
            vehicleDetailsVM.StkrType = " ";

            // IsPostBack is checked again here; outside a postback this method only renders the
            // details view.
            if (IsPostBack)
            {
                // ModelState was cleared by HandleVehicleDetailsView before this call, so this
                // check fails only on entries added since then.
                if (ModelState.IsValid)
                {
                    ModelState.Clear();

                    #region Save Information
                    // A negative session number or transaction id is reset to zero before the
                    // session context is derived from webContext. Without this reset, the context
                    // and every service call after it would start from a negative value.
                    if (webContext.SessionNbr < 0)
                        webContext.SessionNbr = 0;

                    if (webContext.TransectionId < 0)
                        webContext.TransectionId = 0;

                    IVehicleQueryService queryService = _iVehicleQueryService;
                    IVehicleCommandService vehicleCommandService = _iVehicleCommandService;

                    // A missing comments panel yields an empty list instead of null, so every
                    // command-service call below receives a list.
                    List<CommentDtoVO> commentsList = vehicleDetailsVM.commentsVM1 == null ? new List<CommentDtoVO>() : vehicleDetailsVM.commentsVM1.getCommentList();

                    VehicleDto vehicleDto = null;
                    VehicleSupplementDto vehicleSupplementDto = null;
                    List<VehiclePermitCreditDto> VehiclePermitCreditDtoList = null;
                    // Starts empty and is replaced by MainPnlToVehiclePermitCredtDto only when the
                    // base jurisdiction setting is ID; for any other jurisdiction the save calls
                    // receive this empty list.
                    List<VehiclePermitCreditDto> modifiedVehiclePermitCreditDtoList = new List<VehiclePermitCreditDto>();
                    // This registrant, mapped from the form, keys the sales-tax fee record. It is
                    // reassigned further down: taken from the form again for a new vehicle, or
                    // loaded from storage for an update.
                    RegistrantDto registrantDto = MainPnlToRegistrantDto(vehicleDetailsVM);
                    List<McsIrRegOwnerAddrDto> mcsRegOwnrAddrDtoList = new List<McsIrRegOwnerAddrDto>();
                    McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();
                    McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto2 = new McsIrRegOwnerAddrDto();

                    // One session context is captured and passed to every service call. After each
                    // save its SessionNbr, TransectionId and OpenDMSUrl are copied back to
                    // webContext, so those copies must come after the command call.
                    SessionContext irpSessionContext = webContext.ToSessionContext();

                    // The fleet is loaded up front because the RWC notification rows take their
                    // account and fleet numbers from it.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

                    string pJurisdiction = null;
                    // Any purchase location other than OT gets the CA- prefix to form the
                    // jurisdiction sent to the tax service, and OT is passed unchanged. Example:
                    // AB becomes CA-AB; a null location becomes just CA-.
                    if (vehicleDetailsVM.PurchLocation != "OT")
                    {
                        pJurisdiction = "CA-" + vehicleDetailsVM.PurchLocation;
                    }
                    else
                    {
                        pJurisdiction = "OT";
                    }

                    // Maps the HST fields of the form into the sales-tax request; TaxableM is sent
                    // as the purchase amount and HstExemptionCd as the tax reason.
                    LcsSalesTaxDto lcsSalesTaxDto = new LcsSalesTaxDto()
                    {
                        BuyerDealer = vehicleDetailsVM.HstBuyerDealerNbr,
                        BuyerDealerOverride = vehicleDetailsVM.HstBuyerDealerOvrNbr,
                        SellerDealer = vehicleDetailsVM.HstSellDealerNbr,
                        SellerDealerOverride = vehicleDetailsVM.HstSellDealerOvrNbr,
                        HstSalesType = vehicleDetailsVM.HstSalTyp,
                        SalesTaxReason = vehicleDetailsVM.HstExemptionCd,
                        Jurisdiction = pJurisdiction,
                        PurchaseAmt = vehicleDetailsVM.TaxableM,
                        HstRegNum = vehicleDetailsVM.HstNbr
                    };


                    VehicleSuppFeeDto vehicleSuppFeeDto = null;
                    UICInput uicInput = null;
                    UICOutput uicOutput = null;

                    // The tax service is called only when there is a sale type and the purchase
                    // date is on or after Constants.UtilSettings.ValidPurchaseDate. Otherwise uicOutput
                    // stays null and no fee record is built.
                    if (!StringUtil.isEmpty(vehicleDetailsVM.HstSalTyp) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate) >= StringUtil.ConvertToDateTime(Constants.UtilSettings.ValidPurchaseDate))
                    {
                        GetSalesTaxRequest request = new GetSalesTaxRequest();
                        request.salesTaxInfo = lcsSalesTaxDto;
                        // The tax request goes through the UIC connector, addressed by interface
                        // name and operation name and tagged with the current user id.
                        uicInput = new UICInput()
                        {
                            ParameterDto = request,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = "GetSalesTax"
                        };

                        // A null output or a null ResponseDto leaves vehicleSuppFeeDto null. The
                        // save calls then receive no fee record, and setMessageForHSTRSTFee adds
                        // no message.
                        uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                    }

                    if (uicOutput != null)
                    {
                        if (uicOutput.ResponseDto != null)
                        {
                            // The response is cast directly, so a response of any other type would
                            // throw an InvalidCastException here.
                            LcsSalesTaxDto salesTax = (LcsSalesTaxDto)uicOutput.ResponseDto;
                            // The fee record is built only when the response has a tax type and a
                            // registrant exists. The registrant's account, fleet, expiry and
                            // supplement numbers key the record, and TaxAmount becomes the fee
                            // amount.
                            if (uicOutput.ResponseDto != null && salesTax.TaxType != null && registrantDto != null)
                            {
                                vehicleSuppFeeDto = new VehicleSuppFeeDto()
                                {
                                    AccountNbr = registrantDto.AccountNo,
                                    FltNbr = registrantDto.FleetNo,
                                    FltExpCcyy = registrantDto.FlExpCcYy,
                                    FltExpMm = registrantDto.FltExpMm,
                                    SuppNbr = registrantDto.SupNo,
                                    AdmFeeM = StringUtil.ConvertToDecimal(salesTax.TaxAmount),
                                    AdmFeeType = salesTax.TaxType
                                };

                                // An HST tax type is recoded by rate: a TaxRate that converts to 1
                                // gives 01H, and any other rate gives 08H. Example: "1" or "1.00"
                                // yields 01H, while "8" yields 08H. setMessageForHSTRSTFee later
                                // turns these codes into display text.
                                if (vehicleSuppFeeDto.AdmFeeType == "HST")
                                {
                                    if (StringUtil.ConvertToDecimal(salesTax.TaxRate) == 1)
                                    {
                                        vehicleSuppFeeDto.AdmFeeType = "01H";
                                    }
                                    else
                                    {
                                        vehicleSuppFeeDto.AdmFeeType = "08H";
                                    }
                                }


                            }
                        }

                        // Errors returned by the tax service are merged into errors, which then
                        // stops every save at the error check further down.
                        if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                        {
                            errors.addAppErrors(uicOutput.AppErrors);
                        }
                    }

                    if (uicOutput != null && Constants.AppUtil.extractErrors(uicOutput.AppErrors) == null)
                    {
                        errors.addAppErrors(uicOutput.AppErrors);
                    }
                    // Document prefilling is done only for users who are not internal.
                    if (!webContext.IsInternal)
                    {
                        // When updating an existing vehicle, its related documents are loaded by
                        // vehicle id and given to FillDocumentSection. The int casts require the
                        // fleet, expiry and supplement values in webContext to be set.
                        if (vehicleDetailsVM.ForUpdateChk == true)
                        {
                            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber,
                (int)webContext.FleetNumber,
                (int)webContext.FleetExpCcYy,
                (int)webContext.FleetExpMm,
                (int)webContext.SupplementNbr,
                Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt),
                UtilConstants.BusinessFunction.VEH
                );


                            FillDocumentSection(vehicleDetailsVM, mcsDocumentRelIrpDtoList);

                        }

                        // For a new vehicle outside the AXV function, the active registration is
                        // looked up with the unit number as key and the "U" type argument, so that
                        // bill-of-sale state can be prefilled from the latest supplement's
                        // documents.
                        if (vehicleDetailsVM.ForUpdateChk != true&&!StringUtil.equalsIgnoreCase(webContext.IrpFunction, UtilConstants.Irp_Function.AXV))
                        {
                            // This reassigns registrantDto. For a new vehicle it is mapped from
                            // the form again before validation.
                            registrantDto = _iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, new List<string>() { vehicleDetailsVM.VehDtlUnitNo }, "U", false);
                            if (registrantDto != null)
                            {
                                // The supplement with the highest supplement number for that
                                // registration supplies the keys for the document lookup below.
                                vehicleSupplementDto = queryService.fetchVehicleSupplementWithMaxSupNbr(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getVehId());
                                VehiclePermitCreditDtoList = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), webContext.SupplementNbr, registrantDto.getVehId());
                                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplementDto.AccountNo,
                            (int)vehicleSupplementDto.FleetNo,
                            (int)vehicleSupplementDto.getFltExpCcYy(),
                            (int)vehicleSupplementDto.getFltExpMm(),
                            (int)vehicleSupplementDto.SuppNo,
                            vehicleSupplementDto.VehID,
                            UtilConstants.BusinessFunction.VEH
                            );
                                // Each related row costs one service call to load its document.
                                // Only the BOSL code changes the model: its status and, when
                                // present, its reference number go into the bill-of-sale fields,
                                // and other codes are ignored.
                                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                                {
                                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);

                                    DocumentsVo documentsVo = convertToDocumentsVo(vehicleDetailsVM, mcsDocumentDto, mcsDocumentRelIrpDto);

                                    switch (documentsVo.DocumentCode)
                                    {
                                        case "BOSL":
                                            vehicleDetailsVM.BillOfSale = documentsVo.Status;
                                            if (StringUtil.isNotBlank(documentsVo.DocumentRefNo))
                                            {
                                                vehicleDetailsVM.BillOfSaleDocRefNbr = documentsVo.DocumentRefNo;
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                    }

                    // Documents and the US DOT address change are gathered from the model before
                    // the new/update split, because every save path passes them on.
                    List<DocumentsVo> documentsVoList = getDocumentVos(vehicleDetailsVM);
                    UsdotAddrChangeDto usDotChgAdrDto = FillUsDotChangeAddrDtoFromMainPnl(vehicleDetailsVM);
                    if (Constants.CaptureAddressOnVehiclePage)
                    {
                        mcsIrRegOwnerAddrDto2 = FillMcsIrRegOwnerAddrDtoFromMainpnl(vehicleDetailsVM);
                        mcsRegOwnrAddrDtoList.Add(mcsIrRegOwnerAddrDto2);// in the main panel if new address is on the screen. add it in the list
                    }
                    mcsRegOwnrAddrDtoList = OwnerAddrPnlToRegAddrDto(vehicleDetailsVM);
                    McsEventLogDto mcsEventLogDto = null;

                    // New vehicle: the vehicle, supplement and registrant DTOs are all mapped
                    // straight from the form, and webContext.VinNo receives the vehicle id as
                    // text.
                    if (!vehicleDetailsVM.ForUpdateChk)
                    {
                        vehicleDto = MainPanelToVehicleDto(vehicleDetailsVM);
                        webContext.VinNo = vehicleDto.VehicleID.ToString();
                        vehicleSupplementDto = MainPnlToSuppDto(vehicleDetailsVM);


                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            modifiedVehiclePermitCreditDtoList = MainPnlToVehiclePermitCredtDto(vehicleDetailsVM);
                        }

                        registrantDto = MainPnlToRegistrantDto(vehicleDetailsVM);

                    }
                    else
                    {
                        // Update: the stored vehicle, supplement and registrant are loaded first
                        // and then overlaid with the form values through the two-argument mapping
                        // overloads.
                        vehicleDto = _iVehicleQueryService.fetchVehicleDetails(Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt));
                        webContext.VinNo = vehicleDto.VehicleID.ToString();
                        vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt));

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            modifiedVehiclePermitCreditDtoList = MainPnlToVehiclePermitCredtDto(vehicleDetailsVM);
                        }

                        // The registrant is fetched through the supplement's registrant id, so a
                        // supplement must exist for this vehicle id in the current supplement.
                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());

                        MainPanelToVehicleDto(vehicleDto, vehicleDetailsVM);
                        MainPnlToSuppDto(vehicleSupplementDto, vehicleDetailsVM);
                        MainPnlToRegistrantDto(registrantDto, vehicleDetailsVM);

                        // For base jurisdiction ID the permit credits are built again, this time
                        // through the overload that fills a supplied list.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            modifiedVehiclePermitCreditDtoList = new List<VehiclePermitCreditDto>();
                            MainPnlToVehiclePermitCredtDto(modifiedVehiclePermitCreditDtoList, vehicleDetailsVM);
                        }
                    }
                    // The previous registration for the VIN decides the change-of-owner flag.
                    // Under RWC it is searched in the previous year's fleet, and otherwise in the
                    // current fleet; if nothing is found, ChngOwnerF stays as mapped.
                    RegistrantDto oldRegDto = null;
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, UtilConstants.Irp_Function.RWC))
                    {
                        FleetDto prevYrFleet = _iFleetQueryService.fetchFleetDtoPreviousYear(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        if (prevYrFleet != null)
                        {
                            oldRegDto = _iVehicleQueryService.fetchActiveRegDetails(prevYrFleet.getAccountNbr(), prevYrFleet.getFleetNbr(), prevYrFleet.getFltExpYear(), prevYrFleet.getFltExpMonth(), new List<string>() { StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin) }, "V", false);
                        }
                    }

                    else
                    {
                        oldRegDto = _iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, new List<string>() { StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin) }, "V", false);
                    }
                    if (oldRegDto != null)
                    {
                        // Names are compared trimmed and case-insensitively: a different owner
                        // name sets Y and the same name sets N. Example: " Abc " against "ABC"
                        // gives N. Neither name may be null here.
                        if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.OwnerDtlName.ToLower().Trim(), oldRegDto.OwnerName.ToLower().Trim()))
                        {
                            vehicleSupplementDto.ChngOwnerF = "Y";
                        }
                        else
                        {
                            vehicleSupplementDto.ChngOwnerF = "N";
                        }
                    }
                    // A zero purchase price on the registrant adds an error, which blocks the save
                    // at the error check just below.
                    if (registrantDto.PurchaseMCad == 0)
                    {
                        errors.addAppError(UtilConstants.UtilSettings.ApplicationMessages(UtilConstants.ErrorMessages.GEN01, AppResources.lblPurchasePrice));
                    }

                    string RegFunction = string.Empty;
                    if (webContext != null)
                    {
                        RegFunction = !StringUtil.isBlank(webContext.VehSupp) ? webContext.VehSupp : webContext.IrpFunction;
                    }

                    // Any error collected so far skips every save and goes to EXIT, which
                    // re-renders the details view.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        goto EXIT;
                    }

                    // Messages that are not errors are copied into webContext.AppErrors before
                    // saving.
                    if (Constants.AppUtil.extractMessages(errors) != null)
                    {
                        webContext.AppErrors.AddAppErrors(errors);
                    }

                    // Three save paths follow: AXV, RWC with the CVF sub-function, and every other
                    // function.
                    if (webContext.IrpFunction == UtilConstants.Irp_Function.AXV)
                    {

                        // AXV validates with an extra old-vehicle DTO and passes ForUpdateChk as Y
                        // or N. Without errors it inserts or updates the old vehicle, copies the
                        // session values back, adds the fee message and a success message, then
                        // redirects to the details page.
                        OldVehicleDto oldVehicleDto = MainPnlToOldVehicleDto(vehicleDetailsVM);
                        appErrors = queryService.validate(oldVehicleDto, vehicleDto, registrantDto, vehicleSupplementDto, irpSessionContext, vehicleDetailsVM.ForUpdateChk ? "Y" : "N", string.Empty);
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            errors.addAppErrors(appErrors);

                        }
                        else
                        {
                            if (!vehicleDetailsVM.ForUpdateChk)
                            {
                                vehicleCommandService.insertOldVehicle(irpSessionContext, oldVehicleDto, vehicleDto, registrantDto, vehicleSupplementDto, modifiedVehiclePermitCreditDtoList
                            , webContext.IPAddress, commentsList, documentsVoList,mcsRegOwnrAddrDtoList,vehicleSuppFeeDto,usDotChgAdrDto,mcsEventLogDto,vehicleDetailsVM.scanDocumentNowOrLater);

                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);

                                webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH001), false));
                            }
                            else
                            {
                                vehicleCommandService.updateVehicle(irpSessionContext, oldVehicleDto, vehicleDto, registrantDto, vehicleSupplementDto, modifiedVehiclePermitCreditDtoList
                            , webContext.IPAddress, commentsList, documentsVoList,vehicleSuppFeeDto,usDotChgAdrDto,mcsEventLogDto,mcsRegOwnrAddrDtoList,vehicleDetailsVM.scanDocumentNowOrLater);

                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);
                                webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH002), false));
                            }
                            // Both AXV save outcomes redirect to the details page; validation
                            // errors leave result null, so the view is rendered instead.
                            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString() });

                        }
                    }


                    else if (webContext.IrpFunction == UtilConstants.Irp_Function.RWC && webContext.VehSupp == UtilConstants.Irp_SubFunction.CVF)
                    {

                        // result1 receives the weight group number of the registration found by
                        // VIN in the current supplement, and stays null when no supplement or
                        // registrant is found. It is later compared with the form's weight group.
                        String result1 = null;
                        VehicleSupplementDto skdf = _iVehicleQueryService.fetchVehicleSuppDetailsByVinInd(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleDetailsVM.VehDtlVin);
                        if (skdf != null)
                        {
                            RegistrantDto p = _iVehicleQueryService.fetchRegistrantDetails(skdf.getRegId());
                            if (p != null)
                            {
                                result1 = p.getWgtGrpNo().ToString();
                            }

                        }

                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            errors.addAppErrors(appErrors);

                        }
                        else
                        {
                            // A non-zero service transaction id on the supplement is stored into
                            // webContext and the vehicle is updated under it. A zero id shows
                            // IRPVEH004 and sends the vehicle through amfSupplementForRenewal
                            // instead.
                            if (vehicleSupplementDto.getSrvcTransId() != 0)
                            {
                                webContext.TransectionId = vehicleSupplementDto.getSrvcTransId();
                                vehicleCommandService.updateVehicle(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, modifiedVehiclePermitCreditDtoList
                            , vehicleSuppFeeDto, webContext.IPAddress, commentsList, documentsVoList, usDotChgAdrDto, mcsEventLogDto, vehicleDetailsVM.scanDocumentNowOrLater,mcsRegOwnrAddrDtoList);
                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);
                            }
                            else
                            {
                                webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH004), false));

                                vehicleCommandService.amfSupplementForRenewal(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, vehicleSuppFeeDto, webContext.IPAddress
                                    , commentsList, documentsVoList, usDotChgAdrDto, mcsEventLogDto, mcsRegOwnrAddrDtoList, vehicleDetailsVM.scanDocumentNowOrLater);
                                McsIrRwcNotificationDto mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
                                // External users get a notification row recording the update. When
                                // the form's weight group differs from result1, a second row is
                                // written from the same object, which keeps the account number set
                                // for the first row.
                                if (!webContext.IsInternal)
                                {
                                    mcsIrRwcNotificationDto.AccountNbr = fleetDto.AccountNbr;
                                    mcsIrRwcNotificationDto.CreateTs = DateTime.Now;
                                    mcsIrRwcNotificationDto.CreateUserid = webContext.UserId;
                                    mcsIrRwcNotificationDto.FlExpCcyy = webContext.FleetExpCcYy;
                                    mcsIrRwcNotificationDto.FlExpMm = webContext.FleetExpMm;
                                    mcsIrRwcNotificationDto.FlNbr = fleetDto.FleetNbr;
                                    mcsIrRwcNotificationDto.Module = "VEHICLE";
                                    mcsIrRwcNotificationDto.SupNbr = webContext.SupplementNbr;
                                    mcsIrRwcNotificationDto.WorkstationId = webContext.WorkstationId;
                                    mcsIrRwcNotificationDto.NotificationTxt = "VIN - '" + vehicleDetailsVM.VehDtlVin + "' / Unit No. - '" + vehicleDetailsVM.VehDtlUnitNo + "' is Updated.";
                                    _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                    if (!StringUtil.equalsIgnoreCase(result1, vehicleDetailsVM.VehDtlWeightGroupNo))
                                    {
                                        mcsIrRwcNotificationDto.CreateTs = DateTime.Now;
                                        mcsIrRwcNotificationDto.CreateUserid = webContext.UserId;
                                        mcsIrRwcNotificationDto.FlExpCcyy = webContext.FleetExpCcYy;
                                        mcsIrRwcNotificationDto.FlExpMm = webContext.FleetExpMm;
                                        mcsIrRwcNotificationDto.FlNbr = fleetDto.FleetNbr;
                                        mcsIrRwcNotificationDto.Module = "VEHICLE";
                                        mcsIrRwcNotificationDto.SupNbr = webContext.SupplementNbr;
                                        mcsIrRwcNotificationDto.WorkstationId = webContext.WorkstationId;
                                        mcsIrRwcNotificationDto.NotificationTxt = "Weight Group Details Updated for VIN - '" + vehicleDetailsVM.VehDtlVin + "'.";
                                        _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                    }
                                }

                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);
                            }
                            // Messages the command call left in the session context are moved into
                            // webContext and then cleared from the context.
                            webContext.AppErrors.AddAppErrors(irpSessionContext.AppErrors);
                            irpSessionContext.AppErrors.clear();

                            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString() });
                        }
                    }
                    else
                    {
                        // All other functions use the validate overload without an old-vehicle DTO
                        // and pass the client IP address. For XFF, checkOldFleetEdit's messages
                        // for the vehicle id are added to webContext whatever the validation
                        // outcome.
                        appErrors = queryService.validate(vehicleDto, registrantDto, vehicleSupplementDto, irpSessionContext, vehicleDetailsVM.ForUpdateChk ? "Y" : "N", webContext.IPAddress);
                        if (webContext.IrpFunction == UtilConstants.Irp_Function.XFF)
                            webContext.AppErrors.AddAppErrors(checkOldFleetEdit(Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt))));


                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            errors.addAppErrors(appErrors);
                        }
                        else
                        {
                            if (!vehicleDetailsVM.ForUpdateChk)
                            {
                                // XFF with a new vehicle is a fleet-to-fleet transfer. The shared
                                // errors collection is passed into the call and checked
                                // afterwards: an error there re-renders the view, while success
                                // adds IRPVEH003 and redirects to the vehicle search results.
                                if (webContext.IrpFunction == UtilConstants.Irp_Function.XFF)
                                {
                                    vehicleCommandService.fleetToFleetTransferSupplement(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto,
                                                       Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt)), Convert.ToInt32(vehicleDetailsVM.SeqNoTxt), webContext.IPAddress, documentsVoList, mcsRegOwnrAddrDtoList, vehicleSuppFeeDto, commentsList, errors, usDotChgAdrDto, mcsEventLogDto,
                                                       vehicleDetailsVM.scanDocumentNowOrLater);
                                    webContext.SessionNbr = irpSessionContext.SessionNbr;
                                    webContext.TransectionId = irpSessionContext.TransectionId;
                                    setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);

                                    if (Constants.AppUtil.extractErrors(errors) != null)
                                    {
                                        goto EXIT;
                                    }

                                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH003));

                                    result = RedirectToAction("ProcessRequest", "VEHICLE",
                                        new { displayPage = ControllerConstants.DisplayPage.VEHICLE_SEARCH_RES.ToString() });

                                    goto EXIT;
                                }

                                // The plate disposition from the form fills DelReasonInd only when
                                // the supplement has none yet.
                                if (string.IsNullOrEmpty(vehicleSupplementDto.DelReasonInd) && !string.IsNullOrEmpty(vehicleDetailsVM.PlateDisposition))
                                {
                                    vehicleSupplementDto.DelReasonInd = vehicleDetailsVM.PlateDisposition;
                                }

                                vehicleCommandService.insertVehicle(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, modifiedVehiclePermitCreditDtoList
                                                                          , webContext.IPAddress, commentsList, mcsRegOwnrAddrDtoList, vehicleSuppFeeDto, documentsVoList, usDotChgAdrDto, mcsEventLogDto,
                                                                          vehicleDetailsVM.scanDocumentNowOrLater);

                                // When documents are scanned now (Y), the document rows just
                                // linked to the vehicle are reloaded one by one to read their
                                // queue ids.
                                if (StringUtil.equalsIgnoreCaseOr("Y", vehicleDetailsVM.scanDocumentNowOrLater))
                                {
                                    List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();

                                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(vehicleSupplementDto.AccountNo,
                                                     (int)vehicleSupplementDto.FleetNo,
                                                     (int)vehicleSupplementDto.getFltExpCcYy(),
                                                     (int)vehicleSupplementDto.getFltExpMm(),
                                                     (int)vehicleSupplementDto.SuppNo,
                                                     vehicleSupplementDto.VehID,
                                                     UtilConstants.BusinessFunction.VEH);


                                    foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                                    {
                                        mcsDocumentDtoList.Add(_iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr));
                                    }
                                    List<string> queueIdList = new List<string>();
                                    // Queue ids of zero or less are skipped. Example: queue ids
                                    // 12, 0 and 7 give ["12", "7"], and that list builds a DMS
                                    // queue popup URL on the session context. An empty list leaves
                                    // OpenDMSUrl as it was.
                                    foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                                    {
                                        if (mcsDocumentDto.QueueId > 0)
                                        {
                                            queueIdList.Add(Convert.ToString(mcsDocumentDto.QueueId));
                                        }
                                    }
                                    if (queueIdList.Count > 0)
                                    {
                                        String OpenDMSUrl = _iDocumentQueryService.getDMSUrlPopup("Y", irpSessionContext.UserId, irpSessionContext.LocId, String.Empty, UtilConstants.Popup_Url.QUEUE, queueIdList.ToArray(), string.Empty);
                                        irpSessionContext.OpenDMSUrl = OpenDMSUrl;
                                    }
                                }

                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);

                                // CVF, CVN, or CMB with the CVF sub-function show IRPVEH004; any
                                // other function shows IRPVEH001.
                                if (webContext.IrpFunction == UtilConstants.Irp_Function.CVF || webContext.IrpFunction == UtilConstants.Irp_Function.CVN
                                || (StringUtil.equalsIgnoreCase(webContext.IrpFunction, UtilConstants.Irp_Function.CMB) && StringUtil.equalsIgnoreCase(webContext.VehSupp, UtilConstants.Irp_SubFunction.CVF)))
                                {
                                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH004), false));
                                }
                                else
                                {
                                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH001), false));
                                }

                                // External RWC additions under the AVE sub-function record an
                                // "Added" notification for the VIN and unit number.
                                if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(webContext.IrpFunction, UtilConstants.Irp_Function.RWC) && StringUtil.equalsIgnoreCase(webContext.VehSupp, UtilConstants.Irp_SubFunction.AVE))
                                {
                                    McsIrRwcNotificationDto mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
                                    mcsIrRwcNotificationDto.AccountNbr = fleetDto.AccountNbr;
                                    mcsIrRwcNotificationDto.CreateTs = DateTime.Now;
                                    mcsIrRwcNotificationDto.CreateUserid = webContext.UserId;
                                    mcsIrRwcNotificationDto.FlExpCcyy = webContext.FleetExpCcYy;
                                    mcsIrRwcNotificationDto.FlExpMm = webContext.FleetExpMm;
                                    mcsIrRwcNotificationDto.FlNbr = fleetDto.FleetNbr;
                                    mcsIrRwcNotificationDto.Module = "VEHICLE";
                                    mcsIrRwcNotificationDto.SupNbr = webContext.SupplementNbr;
                                    mcsIrRwcNotificationDto.WorkstationId = webContext.WorkstationId;
                                    mcsIrRwcNotificationDto.NotificationTxt = "VIN - '" + vehicleDetailsVM.VehDtlVin + "' / Unit No. - '" + vehicleDetailsVM.VehDtlUnitNo + "' is Added.";
                                    _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                                }

                            }
                            else
                            {
                                // Update path for the remaining functions: session values are
                                // copied back, the fee message and IRPVEH002 are added, and XFF
                                // returns to the vehicle search results at once.
                                vehicleCommandService.updateVehicle(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, modifiedVehiclePermitCreditDtoList
                                      , vehicleSuppFeeDto, webContext.IPAddress, commentsList, documentsVoList, usDotChgAdrDto, mcsEventLogDto, vehicleDetailsVM.scanDocumentNowOrLater,mcsRegOwnrAddrDtoList);

                                webContext.SessionNbr = irpSessionContext.SessionNbr;
                                webContext.TransectionId = irpSessionContext.TransectionId;
                                webContext.OpenDMSUrl = irpSessionContext.OpenDMSUrl;
                                setMessageForHSTRSTFee(irpSessionContext, vehicleSuppFeeDto);
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH002));

                                if (webContext.IrpFunction == UtilConstants.Irp_Function.XFF)
                                {
                                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_SEARCH_RES.ToString() });
                                    goto EXIT;
                                }
                                if (webContext.IrpFunction == UtilConstants.Irp_Function.RWC)
                                {
                                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_SEARCH_RESULT_NEW });
                                }
                            }

                            // Messages left in the session context by the command call are
                            // appended to webContext before the redirect back to the details page.
                            webContext.AppErrors.AddAppErrors(irpSessionContext.AppErrors);

                            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString() });

                        }
                    }
                    #endregion

                }
            }

        // EXIT is reached by falling through or by goto. A null result means no redirect was
        // chosen, so the details view is rendered with the same model, and
        // HandleVehicleDetailsView then passes on the collected errors.
        EXIT:
            if (result == null)
            {
                result = View(ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(), vehicleDetailsVM);
            }

            return result;
        }

        //Added for showing sales tax message on view page - START 

        /// <summary>
        /// After Message for showing sales tax message on view page [IRP 931]
        /// </summary>
        /// <param name="context"></param>
        /// <param name="vehSupFeeDto"></param>
        private void setMessageForHSTRSTFee(SessionContext context, VehicleSuppFeeDto vehSupFeeDto)
        {
            // A message is added only for a fee record with a positive amount; a null record or a
            // zero amount adds nothing.
            if (vehSupFeeDto != null && vehSupFeeDto.AdmFeeM > 0)
            {
                string slsTaxText = "";
                // 01H and 08H are shown as HST 1% and HST 8%, and any other type code is shown as
                // is. Example: AdmFeeM 123.4 with 08H fills the IRPVEH275 template with 123.40 and
                // HST 8%.
                if (StringUtil.equalsIgnoreCase(vehSupFeeDto.AdmFeeType, "01H"))
                {
                    slsTaxText = "HST 1%";
                }
                else if (StringUtil.equalsIgnoreCase(vehSupFeeDto.AdmFeeType, "08H"))
                {
                    slsTaxText = "HST 8%";
                }
                else
                {
                    slsTaxText = vehSupFeeDto.AdmFeeType;
                }
                // The message goes into the session context's AppErrors rather than webContext's.
                context.AppErrors.addAppError(new AppError(String.Format(UtilConstants.UtilSettings.ErrorMessages(UtilConstants.ErrorMessages.IRPVEH275)
                    , vehSupFeeDto.AdmFeeM.ToString("0.00"), slsTaxText), false));
            }
        }
        //Added for showing sales tax message on view page - END

    }
}
