/*
 * Validates the posted customer details form for the New Service Provider and Update Customer
 * functions, gathers every problem into one AppErrors collection, and then picks the next view. It
 * strips dashes from the phone numbers, builds a client DTO from the form, and runs local checks
 * and service-side validation. For updates it compares the stored TIN, USDOT number, names and
 * addresses with the form, and blocks changes while active fleets exist or the bond service
 * forbids them. Overridable errors drive the override authenticator panel, and an authenticated
 * override read from route data removes them. When nothing blocks, phones and zips are
 * reformatted, final checks run, and the comments and history view is returned.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models;
using Utility.Core.Models.Customer;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using Utility.Core.MVC;
using Unity.Utility;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System;
using Utility.Standard.Dto;
using Utility.Standard.Dto.APPayment;
using Microsoft.AspNetCore.Http.Extensions;
using Utility.Standard.Dto.OO;
using EntUICOutbound.Standard.Service.IQuery;
using System.Linq;
using Utility.Standard.Dto.UIC;
using System.Data;
using Utility.Core.Models.Comments;
using GenOutbound.Standard.UICService.Service.IQuery;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Returns the CustomerDetails view when any hard error remains or the proceed button is
        /// hidden, and CommentsAndHistory only when every check passes; the AP service branch can
        /// also return early with only its own errors.
        /// </summary>
        private ActionResult CustomerDetails_Proceed(CustomerDetailsVM model, IFormCollection incomingFormCollection)
        {
            logger.debug("Entering CustomerController.CustomerDetails_Proceed()");
            // Clearing ModelState removes binding errors and posted values, so the view renders
            // the model's own values and only the errors this pass adds.
            this.ModelState.Clear();
            bindDdlCustomerDetials(model);
            AppErrors appErrors = new AppErrors();
            // Set when TIN and USDOT both convert to zero; it is passed to ValidateCustomerDetails
            // and turns off the TIN checks below.
            bool doNotRoundRobin = false;
            // Dashes are removed so "555-123-4567" becomes "5551234567"; they are put back only on
            // the success path, so a redisplay after errors shows the bare digits.
            model.BusinessPhone = model.BusinessPhone != null ? model.BusinessPhone.Trim().Replace("-", "") : model.BusinessPhone;
            model.CellNo = model.CellNo != null ? model.CellNo.Trim().Replace("-", "") : model.CellNo;
            model.FaxNo = model.FaxNo != null ? model.FaxNo.Trim().Replace("-", "") : model.FaxNo;

            // The raw TIN string is kept so that blank and non-blank TINs can be told apart below.
            string tinValue = model.TIN;
            EntClientDto intEntClientDto = FillFromMainPnl(model, appErrors);
            List<McsDocumentDto> documentDtos = new List<McsDocumentDto>();
            // Documents are collected only for the New Service Provider function; in every other
            // case the list stays empty.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                documentDtos = FillDocumentDtosFromMainPnl(webContext.ToSessionContext(), model);
            }
            // Document validation runs here only when the ShowCustomerDocumentsOnAccount setting
            // is off.
            if (!Constants.ShowCustomerDocumentsOnAccount)
            {
                appErrors.addAppErrors(this.ValidateCustomerDetailDocument(model, intEntClientDto));
            }

            if (StringUtil.ConvertToInt(tinValue) == 0 && StringUtil.ConvertToInt(model.USDOTNo) == 0)
            {
                doNotRoundRobin = true;
            }

            // The format check always adds its own result, and the past-date check runs only once
            // the date parses, so ConvertToDateTime never sees bad input; a date equal to today
            // passes.
            if (StringUtil.isNotBlank(model.SuretyBondExpiryDate))
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblSuretyBondExpiryDate, model.SuretyBondExpiryDate));
                if (Constants.AppUtil.ValidateDate(model.SuretyBondExpiryDate) && StringUtil.ConvertToDateTime(model.SuretyBondExpiryDate) < DateTime.Today) appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT196"), AppResources.lblSuretyBondExpiryDate)));
            }
            // Passed by ref, so the service may change it; this method does not read it
            // afterwards.
            bool effectiveDtRequired = true;
            appErrors.addAppErrors(_entClientQueryService.ValidateCustomerDetails(this.webContext.ToSessionContext(), intEntClientDto, ref effectiveDtRequired, doNotRoundRobin, false));
            // validateTin runs for a non-blank TIN when the zero case was not hit. The else branch
            // adds the range error only for a blank but non-null TIN with a nonzero USDOT: TIN ""
            // and USDOT "123" gives GEN1225 with the range 000000001 to 999999999.
            if (StringUtil.isNotBlank(tinValue) && !doNotRoundRobin)
            {
                appErrors.addAppErrors(validateTin(tinValue));
            }
            else if (tinValue != null)
            {
                if (StringUtil.ConvertToInt(tinValue) == 0 && !doNotRoundRobin)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }
            // Both flags stay false unless the function is Update Customer, where the helper sets
            // them through ref.
            bool mailingAddrChanged = false;
            bool physicalAddrChanged = false;
            if (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "Update Customer"))
            {
                this.chechPhysicalOrMailingAddrChangedOrNot(model, webContext, ref mailingAddrChanged, ref physicalAddrChanged);
            }
            if (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "Update Customer"))
            {
                // The stored client for the CAN is loaded so the stored values can be compared
                // with the posted ones.
                EntClientDto intEntClientDtoTmp = _entClientQueryService.getEntClientDto(StringUtil.ConvertToInt(model.Can));
                if (intEntClientDtoTmp != null)
                {
                    intEntClientDtoTmp.bussClient = this._entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(model.Can));
                    if (intEntClientDtoTmp.bussClient != null)
                    {
                        // Any difference in TIN, USDOT, legal name or DBA (names compared ignoring
                        // case), or a changed address, starts the fleet check.
                        if (((intEntClientDtoTmp.tin != StringUtil.ConvertToInt(model.TIN)) || (intEntClientDtoTmp.usdotNo != StringUtil.ConvertToInt(model.USDOTNo)) || !StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.BussName, model.LegalName) || !StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.dbaName, model.DBA)) || physicalAddrChanged || mailingAddrChanged)
                        {
                            //Check whether to allow user to update entClient info or not
                            if (null != model.commentsVM1 && null != model.commentsVM1.CommentList && model.commentsVM1.CommentList.Where(a => a.CmntDeleted == false).ToList().Count > 0)
                            {
                                // The fleet check is reached only when the form carries at least
                                // one comment not marked deleted.
                                string fleetProcessReqString = string.Empty;
                                List<FleetDto> fleetDtosByCan = _irpQueryService.getFleetDtosByAccount(StringUtil.ConvertToInt(model.Can));
                                if (fleetDtosByCan.Count > 0)
                                {
                                    // Keeps active fleets that have not expired: an expiry year
                                    // after this one, or this year with a month at or after the
                                    // current month, so in March a fleet expiring in March of this
                                    // year is kept and one expiring in February is dropped.
                                    fleetDtosByCan = fleetDtosByCan.Where((a =>
                                        ((a.FltExpYear > DateTime.Now.Year ||
                                          (a.FltExpYear == DateTime.Today.Year && a.FltExpMonth >= DateTime.Today.Month)) &&
                                         StringUtil.equalsIgnoreCase(a.FltStatus, Constants.FleetStatusCodes.ACTIVE)))).ToList();
                                    foreach (FleetDto fleetDto in fleetDtosByCan)
                                    {
                                        // Fleet numbers are padded to three digits and joined with
                                        // commas, so fleets 7 and 12 give "007, 012".
                                        fleetProcessReqString = StringUtil.isBlank(fleetProcessReqString) ? fleetDto.FleetNbr.ToString("000") : string.Format("{0}, {1}", (object)fleetProcessReqString, (object)fleetDto.FleetNbr.ToString("000"));
                                    }
                                    // This needs a TIN or USDOT change, or a name, DBA or
                                    // address change, while active fleets exist.
                                    if (fleetDtosByCan != null && fleetDtosByCan.Count > 0 && ((intEntClientDtoTmp.tin != StringUtil.ConvertToInt(model.TIN) || !(intEntClientDtoTmp.usdotNo == StringUtil.ConvertToInt(model.USDOTNo)))) ||
                                        fleetDtosByCan != null && fleetDtosByCan.Count > 0 && ((!StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.BussName, model.LegalName) || !StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.dbaName, model.DBA)) || physicalAddrChanged || mailingAddrChanged))
                                    {
                                        // The message gets the list of active fleet numbers and
                                        // the CAN; the condition repeats the difference test from
                                        // the outer if, so in practice it fires whenever an active
                                        // fleet remains.
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT279", fleetProcessReqString, model.Can.ToString()));
                                    }
                                }
                            }
                        }
                    }
                    bool allowUsdotOrlegaUpdate = false;
                    // When the bond service returns true, changes to TIN, USDOT, legal name or DBA
                    // are refused with GEN2025; address changes are not part of this test, and it
                    // runs whether or not comments were entered.
                    allowUsdotOrlegaUpdate = _mcsBondQueryService.chkForCustomerUpdate(StringUtil.ConvertToInt(model.Can));
                    if (allowUsdotOrlegaUpdate && intEntClientDtoTmp.bussClient != null)
                    {
                        if ((intEntClientDtoTmp.tin != StringUtil.ConvertToInt(model.TIN)) || (intEntClientDtoTmp.usdotNo != StringUtil.ConvertToInt(model.USDOTNo)) || !StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.BussName, model.LegalName) || !StringUtil.equalsIgnoreCase(intEntClientDtoTmp.bussClient.dbaName, model.DBA))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2025"));
                        }
                    }
                }
            }
            // Only addresses with line one, jurisdiction, city and zip all filled are sent to the
            // postal lookup.
            List<EntClientAddressDto> source = intEntClientDto.address.Where(a => !StringUtil.isBlank(a.addrlineOne) && !StringUtil.isBlank(a.juris) && !StringUtil.isBlank(a.city) && !StringUtil.isBlank(a.zip)).ToList();
            // The postal lookup runs only when no hard error exists yet and PCLookUp is "Y"; the
            // override flag display is turned on whenever there is no hard error, even with the
            // lookup off.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.PCLookUp, "Y"))
                {
                    AppErrors tmpAppErrors = this.validateAddresses(source, model, intEntClientDto.clientAppType);
                    appErrors.addAppErrors(tmpAppErrors);
                }
                model.isOverridenFlagDisplay = true;
            }

            List<McsPermitContactsDto> mcsPermitContactsDtoList = fillContactList(model);
            // At least one contact is required for a new service provider, or when updating a
            // client whose type is service provider.
            if ((StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "New Service Provider") || (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "Update Customer") && StringUtil.equalsIgnoreCase(intEntClientDto.clientType, ClientType.ServiceProvider))) && mcsPermitContactsDtoList.Count == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT30", AppResources.lblContactInformation));
            }
            AppErrors appErrorsOverridableMissingCustomerDocuments = new AppErrors();
            // A false value forces the CustomerDetails view below even when no hard error remains.
            bool buttonVisible = true;
            // The authenticator is set up only when the collected errors include an overridable
            // one.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                // The authenticator state is read from route data under the key
                // "overrideAuthenticatorVM".
                var VM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                // External users never see the authenticator panel.
                if (!webContext.IsInternal)
                {
                    model.ShowOverrideAuthenticator = false;
                }
                bool blnRole = false;
                // The role is checked against the super roles, then ROUser, then RoleLBP, each a
                // comma-separated list; a role in none of them hides the button.
                blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(','));
                if (!blnRole)
                {
                    blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.ROUser.Split(','));
                    if (!blnRole)
                    {
                        blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.RoleLBP.Split(','));
                    }
                    if (!blnRole) buttonVisible = false;
                }

                // After an authenticated override, the overridable errors move to VM.Errors and
                // appErrors is rebuilt from hard errors and messages only, so overridden errors no
                // longer block the proceed.
                if (VM.IsAuthenticated)
                {
                    VM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = VM;
                    buttonVisible = true;
                    model.ShowOverrideAuthenticator = false;
                    AppErrors appErrorsNew = new AppErrors();
                    appErrorsNew.addAppErrors(Constants.AppUtil.extractErrors(appErrors));
                    appErrorsNew.addAppErrors(Constants.AppUtil.extractMessages(appErrors));
                    appErrors = appErrorsNew;
                }
                else
                {
                    // The missing-document errors are added to appErrors here.
                    appErrors.addAppErrors(appErrorsOverridableMissingCustomerDocuments);
                    // Without authentication the overridable errors stay in appErrors and the
                    // button is hidden, so the page is redisplayed with them.
                    VM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = VM;

                    buttonVisible = false;
                }
            }

            // The same authenticator setup runs again for the missing-documents collection, and it
            // is also entered whenever the form carries a selected override reason.
            if (Constants.AppUtil.extractOverridableErrors(appErrorsOverridableMissingCustomerDocuments) != null || model.selectedOverrideReason != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                var VM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (!webContext.IsInternal)
                {
                    model.ShowOverrideAuthenticator = false;
                }
                bool blnRole = false;
                blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(','));
                if (!blnRole)
                {
                    blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.ROUser.Split(','));
                    if (!blnRole)
                    {
                        blnRole = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.RoleLBP.Split(','));
                    }
                    if (!blnRole) buttonVisible = false;
                }

                // Unlike the first block, an authenticated override here leaves appErrors as it
                // is.
                if (VM.IsAuthenticated)
                {
                    VM.Errors = Constants.AppUtil.extractOverridableErrors(appErrorsOverridableMissingCustomerDocuments);
                    model.overrideAuthenticatorVM = VM;
                    buttonVisible = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    appErrors.addAppErrors(appErrorsOverridableMissingCustomerDocuments);
                    VM.Errors = Constants.AppUtil.extractOverridableErrors(appErrorsOverridableMissingCustomerDocuments);
                    model.overrideAuthenticatorVM = VM;

                    buttonVisible = false;
                }
            }
            // For external users this collection is merged into appErrors, since they cannot
            // override.
            if (!webContext.IsInternal)
            {
                appErrors.addAppErrors(appErrorsOverridableMissingCustomerDocuments);
            }
            // The helper returns the collection, so the result must be assigned back.
            appErrors = this.validateWithInvalidPhysicalAddr(model, appErrors);
            if (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "Update Customer"))
            {
                //For AP Service
                appErrors = this.validateNSFDetail(model, appErrors);
                // The AP checks run only when one of the two AP fields is given; each must then be
                // present, the address id must not be 0 (range 1 to 999), and the vendor id must
                // be positive (range 1 to 9999999999).
                if (model.ApAddressId != null || model.ApVendorId != null)
                {
                    if (model.ApVendorId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblApVendorId));
                    }
                    if (model.ApAddressId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblApAddressId));
                    }
                    if (model.ApAddressId == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblApAddressId, "1", "999"));
                    }
                    // A null vendor id converts to 0; the range error is raised only for a
                    // non-null id, since the null case was reported above.
                    long vendorId = Convert.ToInt64(model.ApVendorId);
                    if (model.ApVendorId != null && !(vendorId > 0))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblApVendorId, "1", "9999999999"));
                    }
                    AppErrors appErrorsAp = new AppErrors();
                    // The AP service is called only when both ids are present.
                    if (model.ApAddressId != null && model.ApVendorId != null)
                    {
                        APRequestDto aPRequestDto = new APRequestDto();
                        aPRequestDto.addressIDField = StringUtil.ConvertToInt(model.ApAddressId.ToString());
                        aPRequestDto.taxIDField = model.TIN;
                        aPRequestDto.vendorIDField = StringUtil.ConvertToInt(model.ApVendorId);
                        UICInput uicInput = new UICInput
                        {
                            ParameterDto = aPRequestDto,
                            InterfaceName = "APSERVICE",
                            OperationName = "GetApProxyService",
                            UNAME = webContext.UserId,
                            Enitity = Constants.Entity.CLIENT_CREATE
                        };
                        UICOutput uicOutput = null;
                        // The call is made only when IsAPServiceAvailable is "Y" or PROXY and
                        // McsStatusID is not "C".
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y", Constants.PROXY) && !StringUtil.equalsIgnoreCase(model.McsStatusID, "C"))
                        {
                            uicOutput = _iUICConnectorQueryService.execute(uicInput, this.webContext.ToSessionContext());
                            if (uicOutput != null)
                            {
                                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                {
                                    // For internal users the AP errors are marked overridable
                                    // before they are shown.
                                    if (this.webContext.IsInternal)
                                    {
                                        foreach (AppError appServiceError in uicOutput.AppErrors.IrpError)
                                        {
                                            appServiceError.IsOverridable = true;
                                        }
                                    }
                                    appErrorsAp.addAppErrors(uicOutput.AppErrors);
                                    // Only the AP errors reach ModelState on this early return;
                                    // errors gathered earlier are not shown and the phones keep
                                    // their bare digits.
                                    this._CoreUtil.setModelErrors(appErrorsAp, this.ModelState);
                                    return (ActionResult)this.View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), (object)model);
                                }
                                else if (uicOutput.ResponseDto != null)
                                {
                                    ApServiceResponseDto aPServiceResponseDto = (ApServiceResponseDto)uicOutput.ResponseDto;
                                    string address = string.Empty;
                                    // The vendor address is joined from its non-null parts, so
                                    // "100 Main St", "Springfield", "IL", "62701" with no lines
                                    // two and three gives "100 Main St, Springfield, IL, 62701. ".
                                    if (aPServiceResponseDto.AddressLine1.Trim() != "") { address = address + aPServiceResponseDto.AddressLine1 + ", "; }
                                    if (aPServiceResponseDto.AddressLine2 != null) { address = address + aPServiceResponseDto.AddressLine2 + ", "; }
                                    if (aPServiceResponseDto.AddressLine3 != null) { address = address + aPServiceResponseDto.AddressLine3 + ", "; }
                                    if (aPServiceResponseDto.City != null) { address = address + aPServiceResponseDto.City + ", "; }
                                    if (aPServiceResponseDto.State != null) { address = address + aPServiceResponseDto.State + ", "; }
                                    if (aPServiceResponseDto.Postal != null) { address = address + aPServiceResponseDto.Postal + ". "; }

                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2024", address));
                                }
                            }
                        }
                    }
                }
            }
            // Hard errors or a hidden button send the user back to CustomerDetails with both hard
            // and overridable errors in ModelState.
            if (Constants.AppUtil.extractErrors(appErrors) != null || !buttonVisible)
            {
                AppErrors tmpErrors = Constants.AppUtil.extractErrors(appErrors);
                if (tmpErrors != null) this._CoreUtil.setModelErrors(tmpErrors, this.ModelState);

                AppErrors tmpOverridableErrors = Constants.AppUtil.extractOverridableErrors(appErrors);
                if (tmpOverridableErrors != null) this._CoreUtil.setModelErrors(tmpOverridableErrors, this.ModelState);
                logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                return (ActionResult)this.View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), (object)model);
            }
            else
            {
                // Ten-character numbers get dashes again, so "5551234567" becomes "555-123-4567";
                // other lengths are left unchanged.
                model.BusinessPhone = (null != model.BusinessPhone && model.BusinessPhone.Trim().Length == 10) ? model.BusinessPhone.Substring(0, 3) + '-' + model.BusinessPhone.Substring(3, 3) + '-' + model.BusinessPhone.Substring(6) : model.BusinessPhone;
                model.CellNo = (null != model.CellNo && model.CellNo.Trim().Length == 10) ? model.CellNo.Substring(0, 3) + '-' + model.CellNo.Substring(3, 3) + '-' + model.CellNo.Substring(6) : model.CellNo;
                model.FaxNo = (null != model.FaxNo && model.FaxNo.Trim().Length == 10) ? model.FaxNo.Substring(0, 3) + '-' + model.FaxNo.Substring(3, 3) + '-' + model.FaxNo.Substring(6) : model.FaxNo;
                // Only the first two addresses have their zip converted, each using its own
                // jurisdiction.
                if (model.Addressess.Count > 0)
                {
                    if (model.Addressess[0].Zip != null)
                    {
                        model.Addressess[0].Zip = Constants.AppUtil.convertZipCode(model.Addressess[0].Zip, model.Addressess[0].Jur);
                    }
                    if (model.Addressess.Count > 1 && model.Addressess[1].Zip != null)
                    {
                        model.Addressess[1].Zip = Constants.AppUtil.convertZipCode(model.Addressess[1].Zip, model.Addressess[1].Jur);
                    }
                    // The first address must be in an allowed physical jurisdiction, unless the
                    // client is a service provider or the base jurisdiction setting is ON;
                    // otherwise ENTCLT252 is added.
                    if (!StringUtil.equalsIgnoreCaseOr(model.Addressess[0].Jur, Constants.AllowedPhyscialJur) && model.ClientType != ClientType.ServiceProvider && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT252"));
                    }
                }
                // An email address is required except when the model's base jurisdiction is DC or
                // ON.
                if (!StringUtil.equalsIgnoreCaseOr(model.BaseJuris, "DC", "ON"))
                {
                    if (model.EmailID == null || model.EmailID.Trim() == "")
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT210"), false));
                    }
                }
                // A parent RIN of "0" is treated as empty, so it skips the verification check
                // below.
                if (model.ParentRin == "0")
                {
                    model.ParentRin = string.Empty;
                }
                // A parent RIN that can be edited, is non-empty and is not verified blocks the
                // proceed, except for new service providers and service provider clients.
                if (!model.DisableProp.Contains("ParentRin") && (!String.IsNullOrEmpty(model.ParentRin) && !model.isRinVerified && !StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "New Service Provider") && !StringUtil.equalsIgnoreCase(model.ClientType, ClientType.ServiceProvider)))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT114"));
                }
                // Errors added after the first exit check are set here, so they can still send the
                // user back to CustomerDetails, this time with dashed phones and converted zips.
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                    return (ActionResult)this.View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), (object)model);
                }
                else
                {
                    logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                    return (ActionResult)this.View(ControllerConstants.DisplayPage.CommentsAndHistory.ToString(), (object)model);
                }

            }
            
        }

    }
}
