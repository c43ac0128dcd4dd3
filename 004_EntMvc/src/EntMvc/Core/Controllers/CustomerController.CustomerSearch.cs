/*
 * Handles the customer search page: a submitted search is validated, checked against existing
 * clients and pending self-registrations by TIN, optionally enriched from the CVIEW interface, and
 * then either redisplayed as the Customer view with errors or redirected through ProcessRequest to
 * EnterCustomerPhase1. State moves between requests through webContext (CurrentData, ParentRin,
 * Tin, DbaName, RegistrantName, NscNumber, AppErrors). CVIEW data is stored in CurrentData as an
 * encrypted, Constants.CmndStrSep-delimited string with fixed positions. CustomerSearchGratis
 * decrypts and splits that string and reads fields by index, so the two must keep the same layout.
 * A parent RIN, when given, is checked through the VELLENOService GetRegistrantInfo interface
 * before the flow may continue.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using EntServiceLayer.Standard;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Diagnostics.Metrics;
using Microsoft.Extensions.DependencyInjection;
using GenOutbound.Standard.UICService.Service;
using GenOutbound.Standard;
using System.Xml.Schema;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Core.Models.Customer;
using Utility.Standard.Dto.UIC;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Runs the search submission as a chain of checks, each of which can return the Customer
        /// view early. appErrors collects blocking errors and messages for this page. cviewErrorMsg
        /// separately holds errors returned by CVIEW so they can be shown later or trigger the
        /// override authenticator. Every exit path returns either the Customer view with
        /// mdlCustomerSearch or a redirect to ProcessRequest with displayPage EnterCustomerPhase1.
        /// </summary>
        private ActionResult CustomerSearch_Proceed(CustomerSearchVM mdlCustomerSearch)
        {
            logger.debug("Entering CustomerController.CustomerSearch_Proceed()");
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                AppErrors cviewErrorMsg = new AppErrors();
                // Page-level validation comes first; its result replaces the empty AppErrors
                // created above, and the checks below add to it.
                appErrors = _entClientQueryService.ValidateCustomerSearchPage(ModelToDto(mdlCustomerSearch), webContext.ToSessionContext());
                // Only a base jurisdiction other than "ON" (ignoring case) runs the TIN duplicate
                // checks here and the CVIEW lookup further down.
                if (!mdlCustomerSearch.BaseJuris.equalsIgnoreCase("ON"))
                {
                    // Convert.ToInt32 turns a null TIN string into 0, so a missing TIN is searched
                    // as TIN 0.
                    List<EntClientDto> clientdtos = _entClientQueryService.searchTinEntClientDto(Convert.ToInt32(mdlCustomerSearch.TIN));
                    List<McsSelfRegistrationDto> mcsClientdtos = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus(Convert.ToInt32(mdlCustomerSearch.TIN), "P");
                    // A pending ("P") self-registration with RequestType "1" for this TIN adds
                    // ENTCLT270, filled with the new-customer label and the TIN as typed.
                    if (mcsClientdtos != null && mcsClientdtos.Where(a => a.RequestType == "1").Count() > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT270", new string[] { AppResources.lblNewCustomer, mdlCustomerSearch.TIN }));
                    }
                    // With duplicates not allowed, any existing client holding this TIN adds
                    // ENTCLT174 as a plain error string. With duplicates allowed, the branch below
                    // builds the same text only for a TIN other than null or "0" and adds it as an
                    // AppError constructed with false.
                    if (clientdtos.Count > 0 && !Constants.IsAllowDuplicate_USDOT_TIN)
                    {
                        string ErrorNotes = string.Empty;
                        foreach (EntClientDto clDto in clientdtos)
                        {
                            // Builds a list of braced entries, adding ", " only once ErrorNotes
                            // already has text. For accounts 101 and 102 this gives "{Account No.:
                            // 101, Status: …}, {Account No.: 102, Status: …}", with each status
                            // text looked up in MastersStatusCodes.AccStatusDescription by
                            // clientStatus.
                            ErrorNotes = ErrorNotes + (ErrorNotes.equalsIgnoreCase(string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", clDto.can.ToString(), MastersStatusCodes.AccStatusDescription[clDto.clientStatus]) + "}";
                        }

                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT174"), AppResources.lblTin, ErrorNotes));
                    }
                    else if (clientdtos.Count > 0 && Constants.IsAllowDuplicate_USDOT_TIN && mdlCustomerSearch.TIN != null && mdlCustomerSearch.TIN != "0")
                    {
                        string ErrorNotes = string.Empty;
                        foreach (EntClientDto clDto in clientdtos)
                        {
                            ErrorNotes = ErrorNotes + (ErrorNotes.equalsIgnoreCase(string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", clDto.can.ToString(), MastersStatusCodes.AccStatusDescription[clDto.clientStatus]) + "}";
                        }
                        if (!ErrorNotes.isBlank())
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT174"), AppResources.lblTin, ErrorNotes), false));
                        }
                    }
                }
                var tin = mdlCustomerSearch.TIN != null ? Convert.ToString(mdlCustomerSearch.TIN) : "0";
                // Any blocking error gathered so far stops here: the errors are copied into
                // ModelState and the same view is shown again with the user's input.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                    return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                }
                else if (ModelState.IsValid)
                {
                    // proceed is read only in the final else branch, where the
                    // override-authenticator result decides between redirect and redisplay.
                    bool proceed = true;
                    if (!mdlCustomerSearch.BaseJuris.equalsIgnoreCase("ON") && mdlCustomerSearch.cviewCheck)
                    {
                        CviewRequestObj cviewRequest = new CviewRequestObj();
                        // The TIN and USDOT are sent to CVIEW only when they convert to a positive
                        // integer. For example, "000000000" converts to 0 and is sent as an empty
                        // string, as is a null value.
                        cviewRequest.TIN = mdlCustomerSearch.TIN != null ? (StringUtil.ConvertToInt(mdlCustomerSearch.TIN.ToString()) > 0 ? mdlCustomerSearch.TIN.ToString() : string.Empty) : string.Empty;
                        cviewRequest.USDOT = mdlCustomerSearch.USDOTNo != null ? (StringUtil.ConvertToInt(mdlCustomerSearch.USDOTNo.ToString()) > 0 ? mdlCustomerSearch.USDOTNo.ToString() : string.Empty) : string.Empty;
                        cviewRequest.APPTYPE = "ENT";
                        cviewRequest.OFFICEID = webContext.OfficeId;

                        UICInput uicInput = new UICInput()
                        {
                            ParameterDto = cviewRequest,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = webContext.UserId,
                            Enitity = Constants.Entity.CLIENT_CREATE
                        };
                        UICOutput uicInput_cviewOutput = null;

                        // The CVIEW request is made only when IsCVIEWPrismAvailable equals "Y" or
                        // Constants.PROXY according to equalsIgnoreCaseOr. Otherwise no CVIEW data
                        // is stored and no CVIEW errors are collected.
                        if (Constants.UtilSettings.IsCVIEWPrismAvailable.equalsIgnoreCaseOr("Y", Constants.PROXY))
                        {
                            uicInput_cviewOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                            if (uicInput_cviewOutput != null)
                            {
                                if (uicInput_cviewOutput.ResponseDto != null)
                                {
                                    // This is a direct cast, so a ResponseDto of any other type
                                    // throws InvalidCastException instead of being skipped.
                                    CVIEWSingleUSDOTSearch cviewSearchDto = (CVIEWSingleUSDOTSearch)uicInput_cviewOutput.ResponseDto;
                                    // Three outcomes depend on ValidationFlag. "M" moves CVIEW's
                                    // errors into appErrors. "N" stores nothing and leaves CVIEW's
                                    // errors for cviewErrorMsg. Any other flag stores the returned
                                    // carrier data in webContext.CurrentData.
                                    if (cviewSearchDto != null && cviewSearchDto.CVIEWSingleUSDOTSearchData.ValidationFlag != "M" && cviewSearchDto.CVIEWSingleUSDOTSearchData.ValidationFlag != "N")
                                    {
                                        String physicalCityGeocode = string.Empty;
                                        string mailingCityGeocode = string.Empty;
                                        // The city lookups run only when Physical_Jur is
                                        // non-blank. With a blank physical jurisdiction both
                                        // geocode fields stay empty, even when a mailing city is
                                        // present.
                                        if (cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_Jur.isNotBlank())
                                        {
                                            string[] physicalCityInfo = _CodeTableQueryService.getCityRelated(cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_City, cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_Jur);

                                            // Element 5 of getCityRelated's array is read only
                                            // when the array has more than five entries; a null or
                                            // shorter array yields an empty string.
                                            physicalCityGeocode = physicalCityInfo != null && physicalCityInfo.Count() > 5 ? physicalCityInfo[5] : string.Empty;

                                            // When the mailing city equals the physical city
                                            // (ignoring case) and the physical lookup produced a
                                            // value, that value is reused. This saves a second
                                            // getCityRelated call.
                                            if (cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_City.equalsIgnoreCase(cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_City) && physicalCityGeocode.isNotBlank())
                                            {
                                                mailingCityGeocode = physicalCityInfo[5];
                                            }
                                            else if (cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_City.isNotBlank())
                                            {
                                                string[] mailingCityInfo = _CodeTableQueryService.getCityRelated(cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_City, cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_Jur);
                                                mailingCityGeocode = mailingCityInfo != null && mailingCityInfo.Count() > 5 ? mailingCityInfo[5] : string.Empty;
                                            }
                                        }
                                        // Field order is positional. After splitting on
                                        // CmndStrSep, index 0 is "CViewObject" and index 1 is
                                        // empty. Customer_Name is 2, Customer_Type is 3, and 4 to
                                        // 7 are empty. Physical address, city, jurisdiction, zip
                                        // and geocode are 8 to 12, mailing address, city,
                                        // jurisdiction, zip and geocode are 13 to 17, then USDOT
                                        // is 18, DBA_Name is 19 and CviewTIN is 20.
                                        // CustomerSearchGratis reads indexes 2, 3, 10, 11 and 18,
                                        // so inserting or removing a separator shifts those reads.
                                        webContext.CurrentData = _ServiceUtil.getCelticEncrypted("CViewObject" + Constants.CmndStrSep
                                        + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Customer_Name + Constants.CmndStrSep
                                        + cviewSearchDto.CVIEWSingleUSDOTSearchData.Customer_Type + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep
                                        + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_Address_1 + Constants.CmndStrSep
                                        + cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_City + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_Jur + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Physical_ZipCode + Constants.CmndStrSep + physicalCityGeocode
                                        + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_City + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_Jur + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode + Constants.CmndStrSep + mailingCityGeocode
                                        + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.USDOT + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.DBA_Name + Constants.CmndStrSep + cviewSearchDto.CVIEWSingleUSDOTSearchData.CviewTIN + Constants.CmndStrSep);
                                    }
                                    else if (cviewSearchDto != null && cviewSearchDto.CVIEWSingleUSDOTSearchData.ValidationFlag == "M")
                                    {
                                        // Clearing the output's AppErrors after moving them keeps
                                        // the check below from also copying them into
                                        // cviewErrorMsg. They count once, as blocking page errors.
                                        appErrors.addAppErrors(uicInput_cviewOutput.AppErrors);
                                        uicInput_cviewOutput.AppErrors = null;
                                    }
                                }
                                // Any non-null AppErrors left on the CVIEW output, including those
                                // left by the "N" flag, goes into cviewErrorMsg rather than
                                // appErrors. This means the success branch below is not blocked by
                                // them.
                                if (Constants.AppUtil.extractErrors(uicInput_cviewOutput.AppErrors) != null || uicInput_cviewOutput.AppErrors != null)
                                {
                                    cviewErrorMsg.addAppErrors(uicInput_cviewOutput.AppErrors);
                                }
                            }
                        }
                    }
                    // Between the check at 76 and here, appErrors only gains errors in the CVIEW
                    // "M" case. So the else branch further down is reached only after that case.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (mdlCustomerSearch.ParentRin != null && mdlCustomerSearch.ParentRin.ToString().isNotBlank())
                        {
                            webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                        }

                        // CVIEW errors that did not block the search are handed to the next page
                        // through webContext.AppErrors.Set. The page's own messages (non-error
                        // entries) are then appended to them.
                        if (Constants.AppUtil.extractErrors(cviewErrorMsg) != null || cviewErrorMsg.IrpError != null)
                        {
                            webContext.AppErrors.Set(cviewErrorMsg);
                        }

                        if (Constants.AppUtil.extractMessages(appErrors) != null)
                        {
                            webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(appErrors));
                        }
                        // A legal-name search is a two-step confirmation. The first submit of a
                        // name that matches existing clients shows the grid and remembers the name
                        // in webContext.DbaName. Submitting the same name again no longer differs
                        // from DbaName, so the else branch records it as the registrant name and
                        // continues to the redirect. For example, "ACME" with matches shows the
                        // grid first; a second "ACME" proceeds.
                        if (mdlCustomerSearch.LegalName.isNotBlank())
                        {
                            List<EntClientDto> clients = _entClientQueryService.getClientsDetByMultiFields(0, 0, 0, "", "", mdlCustomerSearch.LegalName.Trim());

                            if (clients.Count > 0 && mdlCustomerSearch.LegalName != webContext.DbaName)
                            {
                                webContext.DbaName = mdlCustomerSearch.LegalName;
                                mdlCustomerSearch.IsDisplayGrid = true;
                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                            }
                            else
                            {
                                webContext.RegistrantName = mdlCustomerSearch.LegalName;
                                // ChkExempCode is stored in the session as "Y" or "N" for later
                                // pages.
                                webContext.NscExempCode = mdlCustomerSearch.ChkExempCode ? "Y" : "N";
                                mdlCustomerSearch.IsDisplayGrid = false;
                                // DbaName is cleared so a later search for the same name shows the
                                // grid again.
                                webContext.DbaName = string.Empty;
                            }
                        }
                        else
                        {
                            // A null ParentRin converts to 0, which skips the registrant lookup
                            // below and falls to the NscNumber branch.
                            int parentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                            string checkForNull = null;
                            // Outside testing mode, an existing client already linked to this
                            // parent RIN adds ENTCLT76. The RIN lookup still runs; this error
                            // blocks the redirect only in the CvorInd path, where appErrors is
                            // checked again.
                            if (Constants.UtilSettings.TestingFlag != "Y")
                            {
                                EntClientDto parentCustDto = _entClientQueryService.getEntClientDtoFromParentRIN(parentRin);
                                if (parentCustDto != null)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT76"), parentRin));
                                }
                            }
                            if (parentRin > 0)
                            {
                                // checkForNull holds the parent-RIN label. It fills the ENTCLT64
                                // message below and is compared before ParentRin is written to the
                                // session.
                                checkForNull = AppResources.lblParentRin;
                                UICInput uicinput = null;
                                UICOutput uicOutput = null;
                                LcsGetRegistrantInfoRequest lcsRIN = new LcsGetRegistrantInfoRequest()
                                {
                                    rin = parentRin,
                                    dl = string.Empty,
                                    messageType = Constants.MessageType.RIN
                                };
                                uicinput = new UICInput()
                                {
                                    ParameterDto = lcsRIN,
                                    InterfaceName = "VELLENOService",
                                    UNAME = webContext.UserId,
                                    OperationName = "GetRegistrantInfo"
                                };
                                // Asks the registrant service for the parent RIN's record using
                                // messageType RIN and an empty dl.
                                uicOutput = _iUICConnectorQueryService.execute(uicinput, webContext.ToSessionContext());
                                if (uicOutput != null)
                                {
                                    // Errors from the registrant service end the search at once,
                                    // shown alongside any errors already gathered.
                                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                    {
                                        appErrors.addAppErrors(uicOutput.AppErrors);
                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                        return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                                    } 
                                    else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                                    {
                                        AppErrors appError = new AppErrors();
                                        appError.addAppErrors(uicOutput.AppErrors);
                                        AppError TestAppError = new AppError();
                                        if (appError.IrpError!=null && appError.IrpError.Length > 0)
                                        {
                                            TestAppError = appError.getIrpError().Where(a => a.Message.Contains("ERR568")).FirstOrDefault();

                                            if (TestAppError != null)
                                            {
                                                TestAppError.IsError = true;
                                                TestAppError.IsInfo = false;
                                                appErrors.addAppError(TestAppError);
                                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                                return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);

                                            }
                                        }
                                    }
                                    if (uicOutput.ResponseDto != null)
                                    {
                                        LcsRegDto lcsRegDto = (LcsRegDto)uicOutput.ResponseDto;
                                        if (lcsRegDto != null)
                                        {

                                            // A surviving RIN greater than zero is reported as
                                            // ENTCLT284 with the RIN padded to nine digits, for
                                            // example 12345 becomes "000012345", and the Customer
                                            // view is returned.
                                            if (lcsRegDto.SurvingRin > 0)
                                            {
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT284", new string[] { lcsRegDto.SurvingRin.ToString("000000000") }));
                                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                                            }

                                            // Only the R30Day, Exempt and OOP registration types
                                            // may continue. Any other type gets ENTCLT74, filled
                                            // with the actual type followed by the three allowed
                                            // ones.
                                            if ((lcsRegDto.RegType == RegType.R30Day) || (lcsRegDto.RegType == RegType.Exempt) || (lcsRegDto.RegType == RegType.OOP))
                                            {
                                                // With CvorInd set, the redirect also requires
                                                // appErrors to hold no errors, such as ENTCLT76 from
                                                // the parent-client check. Without CvorInd the
                                                // redirect happens without that check.
                                                if (lcsRegDto.CvorInd)
                                                {
                                                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                                                    {
                                                        if(checkForNull.Equals(AppResources.lblParentRin))
                                                        {
                                                            webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                                                        }
                                                        if (Constants.AppUtil.extractMessages(appErrors) != null)
                                                            webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(appErrors));
                                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                        return RedirectToAction("ProcessRequest", ControllerName, new
                                                        {
                                                            displayPage = ControllerConstants.DisplayPage.EnterCustomerPhase1.ToString()
                                                        });
                                                    }
                                                    else
                                                    {
                                                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                        return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                                                    }

                                                }
                                                else
                                                {
                                                    if(checkForNull.Equals(AppResources.lblParentRin))
                                                    {
                                                        webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                                                    }
                                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                    return RedirectToAction("ProcessRequest", ControllerName, new
                                                    {
                                                        displayPage = ControllerConstants.DisplayPage.EnterCustomerPhase1.ToString()
                                                    });
                                                }
                                            }

                                            else
                                            {
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTCLT74, new string[] { lcsRegDto.RegType.ToString(), RegType.R30Day.ToString(), RegType.Exempt.ToString(), RegType.OOP.ToString() }));
                                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);

                                            }
                                        }
                                        else
                                        {
                                            // A missing registrant record resets the session's
                                            // parent RIN to 0 and reports ENTCLT64 with the
                                            // parent-RIN label.
                                            webContext.ParentRin = 0;
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { checkForNull }));
                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                            return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                                        }
                                    }
                                    else if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || uicOutput.AppErrors != null)
                                    {
                                        appErrors.addAppErrors(uicOutput.AppErrors);
                                    }
                                    else
                                    {
                                        // With neither a response nor AppErrors, the RIN is
                                        // treated as not found: ParentRin is reset to 0 and
                                        // ENTCLT64 is shown.
                                        webContext.ParentRin = 0;
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { checkForNull }));
                                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                        return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                                    }
                                }
                                else
                                {
                                    // A null output from the connector is handled the same way as
                                    // a RIN that was not found.
                                    webContext.ParentRin = 0;
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { checkForNull }));
                                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                    return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);

                                }
                            }
                            else if (!mdlCustomerSearch.NscNumber.isBlank())
                            {
                                webContext.NscNumber = mdlCustomerSearch.NscNumber;
                            }       
                        }
                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                        return RedirectToAction("ProcessRequest", ControllerName, new
                        {
                            displayPage = ControllerConstants.DisplayPage.EnterCustomerPhase1.ToString()
                        });
                    }
                    else
                    {
                        // cviewErrorMsg decides between two cases. With CVIEW errors the override
                        // authenticator is shown. Without them the blocking errors in appErrors
                        // are shown and the flow stops.
                        bool checkcvieworerrormsg = Constants.AppUtil.extractErrors(cviewErrorMsg) != null ? true : false;
                        if (checkcvieworerrormsg)
                        {
                            mdlCustomerSearch.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                            mdlCustomerSearch.ShowOverrideAuthenticator = true;
                            // The override model is read from the route value key
                            // "overrideAuthenticatorVM". When it reports IsAuthenticated, proceed
                            // stays true and the search continues despite the CVIEW errors.
                            // Otherwise the errors are also put into ModelState and proceed is
                            // cleared.
                            OverrideAuthenticatorVM mdlOverideAuthenticator = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                            if (mdlOverideAuthenticator.IsAuthenticated)
                            {
                                mdlOverideAuthenticator.Errors = Constants.AppUtil.extractErrors(cviewErrorMsg);
                                mdlCustomerSearch.overrideAuthenticatorVM = mdlOverideAuthenticator;
                            }
                            else
                            {
                                mdlOverideAuthenticator.Errors = Constants.AppUtil.extractErrors(cviewErrorMsg);
                                mdlCustomerSearch.overrideAuthenticatorVM = mdlOverideAuthenticator;
                                _CoreUtil.setModelErrors(cviewErrorMsg, this.ModelState);
                                proceed = false;
                            }
                        }
                        else
                        {
                            if (Constants.AppUtil.extractErrors(appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                proceed = false;
                            }
                        }
                        if (proceed)
                        {
                            // A non-blank TIN is stored in the session as an integer before
                            // redirecting, for use by the next page.
                            if (mdlCustomerSearch.TIN.ToString().isNotBlank())
                            {
                                webContext.Tin = Convert.ToInt32(mdlCustomerSearch.TIN);
                            }
                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                            return RedirectToAction("ProcessRequest", ControllerName, new
                            {
                                displayPage = ControllerConstants.DisplayPage.EnterCustomerPhase1.ToString()
                            });
                        }
                        else
                        {
                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                            return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                        }

                    }
                }
                else
                {
                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                    return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
                }
            }

            else
            {
                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                return View(ControllerConstants.DisplayPage.Customer.ToString(), mdlCustomerSearch);
            }
        }

        /// <summary>
        /// Leaving the search page uses the controller's shared Quit handling.
        /// </summary>
        private ActionResult CustomerSearch_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// A refresh rebuilds the page from CustomerSearch(); the posted model is not used.
        /// </summary>
        private ActionResult CustomerSearch_Refresh(CustomerSearchVM model)
        {
            return CustomerSearch();
        }
        /// <summary>
        /// A refresh of the new-search variant rebuilds the page without TIN or USDOT fields; the
        /// posted model is not used.
        /// </summary>
        private ActionResult CustomerNewSearch_Refresh(CustomerSearchVM model)
        {
            return CustomerSearchWithoutTIN_USDOT();
        }

        /// <summary>
        /// Set required property names to handle both client-side as well as server-side 
        /// validations for the 'required fields'
        /// </summary>
        /// <param name="model"></param>
        private static void SetRequiredProp(CustomerSearchVM model)
        {
            // TIN is the only property this method marks as required.
            List<string> requiredProps = new List<string>();
            requiredProps.Add("TIN");
            model.setRequiredProps(requiredProps);
        }
        /// <summary>
        /// Builds the CustomerGratis page from session state: the TIN and any CVIEW data stored in
        /// CurrentData are loaded into the form. Standing notes and messages left by earlier steps
        /// are shown as message-style entries.
        /// </summary>
        private ActionResult CustomerSearchGratis()
        {
            AppErrors appErrors = new AppErrors();

            // ModelState is cleared so values posted earlier do not override the freshly built
            // model when the view renders.
            ModelState.Clear();
            CustomerSearchVM model = new CustomerSearchVM();
            SetDisabledProp(model);
            bindDropDown(model);
            model.IsDisplayGrid = false;
            // The session TIN is shown padded to nine digits, for example 1234 becomes
            // "000001234".
            model.TIN = webContext.Tin.ToString("000000000");
            if (StringUtil.isNotEmpty(webContext.CurrentData))
            {
                if (webContext.CurrentData.Length > 0)
                {
                    // The indexes below follow the layout built in CustomerSearch_Proceed: 2 is
                    // Customer_Name, 3 is Customer_Type, 10 is Physical_Jur, 11 is
                    // Physical_ZipCode and 18 is USDOT.
                    string[] custArray = _ServiceUtil.getCelticDecrypted(webContext.CurrentData).Split(Constants.CmndStrSep);
                    model.LegalName = custArray[2];
                    model.CustomerTypeID = custArray[3];
                    
                    if (StringUtil.isNotBlank(custArray[18]))
                    {
                        // A USDOT is left-padded with zeros to nine characters, for example "4567"
                        // becomes "000004567".
                        model.USDOTNo = custArray[18].PadLeft(9, '0');
                    }
                    // The physical zip is copied only when the physical jurisdiction equals the
                    // base jurisdiction, with dashes removed ("12345-6789" becomes "123456789"). A
                    // different non-blank jurisdiction adds ENTCLT187, built with false.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, custArray[10]))
                    {
                        model.ZipCode = custArray[11].Replace("-", "");
                    }
                    else if (StringUtil.isNotBlank(custArray[10]))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT187"), false));
                    }
                }
            }
        
            // Entries waiting in webContext.AppErrors are switched to message style, merged into
            // this page's list and then cleared from the session. This way they show once and no
            // longer count as errors.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                foreach (AppError err in webContext.AppErrors.Get().IrpError)
                {
                    err.IsError = false; //set message style
                }
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }

            // ENTCLT179 is always added, and ENTCLT207 only for customer type "I", both built with
            // false.
            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT179"), false));
            if (model.CustomerTypeID == "I")
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT207"), false));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            return View(ControllerConstants.DisplayPage.CustomerGratis.ToString(), model);
        }

        /// <summary>
        /// A refresh re-enters the page through ProcessRequest with displayPage CustomerGratis, so
        /// CustomerSearchGratis rebuilds it from session state.
        /// </summary>
        private ActionResult CustomerSearchGratis_Refresh()
        {
            return this.RedirectToAction("ProcessRequest", ControllerName, new
            {
                displayPage = ControllerConstants.DisplayPage.CustomerGratis.ToString()
            });
        }   

        /// <summary>
        /// Dispatches grid actions by grid_target. Only "GratisCustInqGrid" is handled, so any
        /// other target with a valid ModelState leaves result as null. An invalid ModelState
        /// returns the Customer view rather than CustomerGratis.
        /// </summary>
        private ActionResult CustomerSearchGratis_Grid(CustomerSearchVM model)
        {
            ActionResult result = null;

            if (this.ModelState.IsValid)
            {
                switch (model.grid_target)
                {
                    case "GratisCustInqGrid":
                        {
                            result = CustomerSearchGratis_GridCustomerSelection(model);
                            break;
                        }
                }
            }
            else
            {
                result = View(ControllerConstants.DisplayPage.Customer.ToString(), model);
            }

            return result;
        }
    }
}
