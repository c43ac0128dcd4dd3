/*
 * Validates the fleet details page when the user proceeds, and then picks the next view:
 * FleetDetails when the data passes, FleetForm when it fails. Checks run in a fixed order on one
 * shared AppErrors collection: the IFTA format, banned DBA phrases, rules for existing fleets and
 * document status, courier fields, service-layer and address validation, then a CVIEW USDOT/TIN
 * lookup and a UCR/MCS150 lookup. The outcome depends on whether the collection holds hard errors
 * or overridable ones. Overridable errors route through an override authenticator read from
 * RouteData, and its result decides whether saving is allowed. webContext is read and updated
 * throughout, including the fleet expiry, the module name and the trailer flag.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using IRPMvc.Core.Models;
using System.Data;
using System.Collections.Generic;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Fleet;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPMvc.Core.Controllers;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using System.Runtime.ConstrainedExecution;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System.Linq.Expressions;
using static System.Net.WebRequestMethods;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Configuration.UserSecrets;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {

        #region NonActions

        /// <summary>
        /// Marked NonAction, so MVC never routes a request here; other controller code calls it
        /// with the bound model. The return value is always a view, and the method never redirects.
        /// </summary>
        [NonAction]
        public ActionResult FleetDetails_Proceed(FleetModel model, IFormCollection incomingFormCollection)
        {
            // ModelState is cleared first because it is rebuilt from appErrs through
            // setModelErrors before each view is returned.
            ModelState.Clear();
            bool enableSave = true;
            // A session snapshot of webContext, passed to the service validations and to the CVIEW
            // calls.
            SessionContext context = this.webContext.ToSessionContext();

            // Every check below adds to this one collection. Later steps branch on whether
            // extractErrors (hard errors) or extractOverridableErrors finds anything in it.
            AppErrors appErrs = new AppErrors();
            if (webContext.DocumentNameArray.Count > 0)
            {
                this.showDocument(model);
            }
            // Loads the document links of type "FLT" for the current fleet key (account, fleet
            // number, expiry year and month). They are used below only for external users.
            List<McsDocumentRelIrpDto> mcsDocumentIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, "FLT");
            // "C" is passed for an intrastate fleet and "I" otherwise, so only active fleets of
            // the matching transaction kind are returned.
            string internalExternalIRPTransType = webContext.IsIntrastateFleet ? "C" : "I";
            List<Utility.Standard.Dto.IRP.FleetDto> fleetObj = _iFleetQueryService.GetActiveFleetForExternalUser(webContext.AccountNumber, model.FltType, internalExternalIRPTransType);
            // The IFTA number format is checked only when the user has not flagged the fleet as
            // having no IFTA account.
            if (!model.IftaNoAcctF)
            {
                appErrs.addAppErrors(CheckIftaAccountNumberFormat(model.IftaAcctNbr));
            }
            //Loked DBA field cannot have trading as, t/a,T.A.,Doing Business As.
            string[] TradingAsList = { "TRADING-AS", "T/A", "T.A.", "DOING BUSINESS AS", "O/B", "O/A", "OP.", "OPER.", "DIVISION", "DIV.", "LIMITED", "COMPANY", "CO.", "COY.", "CORPORATION", "INCORPORATED", "DIVISION", "LTD", "INC", "CORP", "OPER. BY", "OPERAT. BY", "OPERAT'D BY", "OPERAT’D BY", "OPERAT'G AS", "OPERAT’G AS", "OPERATED BY", "OPERATING AS", "OPERAT. AS" };

            // Looks for each banned phrase as a standalone token in the upper-cased DBA. An
            // occurrence preceded by a letter is skipped: "INC" inside "PRINCE" sits after "R". So
            // is one followed by a letter when the phrase itself ends in a letter: "INC" at the
            // start of "INCOME" is followed by "O". "ACME INC" matches, and so does "CO.X",
            // because "CO." ends in a period.
            if (StringUtil.IsNotNull(model.DBA))
            {
                string dbaName = model.DBA.ToUpper();
                bool tradingAsFound = false;
                for (int listIndex = 0; listIndex < TradingAsList.Length; listIndex++)
                {
                    string tradingAs = TradingAsList[listIndex];
                    if (dbaName.Contains(tradingAs))
                    {
                        int searchFrom = 0;
                        // searchFrom grows by the phrase length on each pass, so the loop ends
                        // once no occurrence starts at or after it. The first standalone hit stops
                        // both loops.
                        while (dbaName.IndexOf(tradingAs, searchFrom) > -1)
                        {
                            int position = dbaName.IndexOf(tradingAs, searchFrom);
                            searchFrom += tradingAs.Length;
                            if (position > 0 && StringUtil.isAlpha(dbaName.Substring(position - 1, 1)))
                            {
                                continue;
                            }
                            if (dbaName.Length > position + tradingAs.Length && StringUtil.isAlpha(dbaName.Substring(position + tradingAs.Length, 1)) && StringUtil.isAlpha(dbaName.Substring(position + tradingAs.Length - 1, 1)))
                            {
                                continue;
                            }
                            tradingAsFound = true;
                            break;
                        }
                        if (tradingAsFound)
                        {
                            break;
                        }
                    }
                }
                if (tradingAsFound)
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT89));
                }
            }

            // External users get the active-fleet checks and also have document statuses copied
            // onto the model. Internal users, in the else branch, get only the IRPFLT158 check.
            if (!webContext.IsInternal)
            {
                // On the AFL function for an intrastate fleet that is not a rental trailer fleet:
                // if active fleets of this type exist but none has the entered fleet number, the
                // message is built from the account, the FLTTYPEI code-table description of the
                // type and the number of the first active fleet.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AFL") && webContext.IsIntrastateFleet && !StringUtil.equalsIgnoreCase(model.FltType, Constants.CMVFleetTypes.Rental_Trailer_Fleet) && (fleetObj.Count() > 0) && fleetObj.Where(x => x.FleetNbr == StringUtil.ConvertToShort(model.FleetNbr)).Count() == 0)
                {
                    appErrs.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT158), webContext.AccountNumber, _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", model.FltType, webContext.UserLanguagePref), fleetObj[0].FleetNbr), true));
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AFL") && !webContext.IsIntrastateFleet && fleetObj.Count() == 0)
                {
                    appErrs.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT159), true));
                }

                // For each linked document, the full document record is loaded and its status is
                // copied to the model field for its type. The reference number is copied only when
                // it is nonzero, so a number already on the model otherwise stays. When two links
                // share a type, the later one wins, and types not listed here are ignored.
                if (mcsDocumentIrpDto.Count > 0)
                {
                    foreach (McsDocumentRelIrpDto dto in mcsDocumentIrpDto)
                    {
                        McsDocumentDto mcsDoc = _iDocumentQueryService.getMcsDocumentDto(dto.DocNbr);
                        if (StringUtil.equalsIgnoreCase(dto.DocType, "SGN"))
                        {
                            model.SignaturePage = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.SGNDocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(dto.DocType, "POA"))
                        {
                            model.PowerOfAttorney = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.POADocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(dto.DocType, "ELD"))
                        {
                            model.ELDCertification = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.ELDCertificationDocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }

                        if (StringUtil.equalsIgnoreCase(dto.DocType, "DIC"))
                        {
                            model.DistanceCertification = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.DistanceCertificationDocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }

                        if (StringUtil.equalsIgnoreCase(dto.DocType, "INSF"))
                        {
                            model.InsuranceDocumentForFlt = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.InsuranceDocumentForFltDocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }

                        if (StringUtil.equalsIgnoreCase(dto.DocType, "SOU"))
                        {
                            model.StatementOfUnderstanding = mcsDoc.DocStatInd;
                            if (mcsDoc.DocRefNbr != 0)
                            {
                                model.StatementOfUnderstandingDocNumber = mcsDoc.DocRefNbr.ToString();
                            }
                        }
                    }
                }
                else
                {
                    // With no linked documents, the signature page and power of attorney are
                    // marked outstanding. This is skipped in demo mode and for the base
                    // jurisdictions listed.
                    if (!Constants.IsDemo && (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" })))
                    {
                        model.SignaturePage = Constants.DocumentStatus.OUTSTANDING;
                        model.PowerOfAttorney = Constants.DocumentStatus.OUTSTANDING;
                    }
                }
            }
            else
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AFL") && webContext.IsIntrastateFleet && !StringUtil.equalsIgnoreCase(model.FltType, Constants.CMVFleetTypes.Rental_Trailer_Fleet) && (fleetObj.Count() > 0) && fleetObj.Where(x => x.FleetNbr == StringUtil.ConvertToShort(model.FleetNbr)).Count() == 0)
                {
                    appErrs.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT158), webContext.AccountNumber, _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", model.FltType, webContext.UserLanguagePref), fleetObj[0].FleetNbr), true));
                }
            }



            // Expands to (name given and account null) or (name empty and account set). GEN4076 is
            // therefore raised whenever only one of the two courier fields is filled.
            if (!(((string.IsNullOrEmpty(model.CourierN)) || (model.CourierAcctNbr != null))) || (string.IsNullOrEmpty(model.CourierN) && (model.CourierAcctNbr != null)))
            {
                appErrs.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4076"));
            }

            // Service-layer validation of the page, run on the model converted to its value
            // object.
            appErrs.addAppErrors(this._iFleetQueryService.ValidateFleetDetailPage(model.TofleetModelVo(), context));
            List<AddressDto> addressList = GetAddressDtos(model);
            List<AddressDto> licInsAddress = new List<AddressDto>();
            // The P-type addresses are captured before addressList is filtered, for the
            // non-base-jurisdiction check below.
            licInsAddress = addressList.Where(m => m.TypeInd == "P").ToList();
            // Both branches keep only the addresses whose TypeInd is P, M or S, in their original
            // list order.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
            {
                addressList = addressList.Where(m => m.TypeInd.equalsIgnoreCaseOr(new string[] { "M", "S", "P" })).Select(m => m).ToList();
            }
            else
            {
                addressList = addressList.Where(m => m.TypeInd.equalsIgnoreCaseOr(new string[] { "P", "M", "S" })).Select(m => m).ToList();
            }
            // Postal-code address validation runs only when the PCLookUp setting is "Y".
            if (Constants.IrpSettings.PCLookUp.equalsIgnoreCase("Y"))
            {
                appErrs.addAppErrors(this.validateAddresses(addressList, model));
            }
            // This check and the expiration-date check that follows run only while no hard error
            // has been recorded, so the user sees earlier failures first.
            if (Constants.AppUtil.extractErrors(appErrs) == null)
            {
                appErrs.addAppErrors(this.validateforNonBaseJur(licInsAddress, model));
            }
            if (Constants.AppUtil.extractErrors(appErrs) == null)
            {
                // The expiration date is validated only for annual trailer, full fee, foreign
                // power and full fee power fleets.
                if (model.FltType.equalsIgnoreCaseOr(new string[] { Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Full_Fee_Power }))
                {
                    appErrs.addAppErrors(this.validateExpirationDate(model));
                }
            }



            webContext.ModuleName = "Fleet";

            // A non-numeric field is treated like a blank one.
            // A blank field maps to 0, and a USDOT of 0 leaves query.USDOT empty, which skips the
            // CVIEW call.
            int usdot = StringUtil.isBlank(model.UsdotNbr) || !int.TryParse(model.UsdotNbr, out int parsedUsdot) ? 0 : parsedUsdot;
            // The TIN is parsed the same way as the USDOT, so "12AB" or a blank field yields 0.
            int tin = StringUtil.isBlank(model.TinNbr) || !int.TryParse(model.TinNbr, out int parsedTin) ? 0 : parsedTin;
            CviewRequestObj query = new CviewRequestObj();
            query.USDOT = usdot > 0 ? usdot.ToString() : string.Empty;
            query.VIN = string.Empty;
            query.APPTYPE = "IRP";
            query.OFFICEID = webContext.OfficeId;

            // For an existing fleet whose expiry year is not yet in the context, the year and
            // month are taken from the parsed FltExpDate. This applies only when that field is not
            // blank after trimming.
            if (webContext.FleetExpCcYy == 0 && webContext.FleetNumber != 0)
            {
                if (!StringUtil.isEmptyTrim(model.FltExpDate))
                {
                    DateTime resultDate = StringUtil.ConvertToDateTime(model.FltExpDate);
                    webContext.FleetExpCcYy = (short)resultDate.Year;
                    webContext.FleetExpMm = (short)resultDate.Month;
                }
            }

            // CVIEW problems are gathered apart from appErrs so they can be reclassified as
            // overridable errors or warnings before they are merged.
            AppErrors cveiwAppErrors = new AppErrors();
            UICInput input = new UICInput()
            {
                ParameterDto = query,
                InterfaceName = "CVIEW",
                UNAME = webContext.UserId,
                OperationName = "GetSingleUSDOTSearchData",
                Enitity = Utility.Standard.Util.Constants.Entity.FLEET,
            };

            // CVIEW is called only when the CVIEW/PRISM setting is "Y" or proxy, the carrier type
            // does not start with R or O, and a positive USDOT was entered.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }) && !StringUtil.equalsIgnoreCaseOr(StringUtil.substring(model.CarrierType, 0, 1), new string[] { "R", "O" }) && StringUtil.isNotBlank(query.USDOT))
            {
                // The lookup is skipped once the user has picked an override reason. enableSave is
                // still true at this point.
                if (model.selectedOverrideReason == null && enableSave)
                {
                    UICOutput output = _iUICConnectorQueryService.execute(input, context);
                    if (output != null)
                    {
                        bool continueAsPassThrough = false;
                        if (output.ResponseDto != null)
                        {
                            CVIEWSingleUSDOTSearch result = (CVIEWSingleUSDOTSearch)output.ResponseDto;
                            string errorMessage = string.Empty;
                            _iCViewQueryService.validateIntrastateUsdotTinForCView(output, context, webContext.IsInternal, true, ref errorMessage);
                            int serviceTin = StringUtil.ConvertToInt(result.CVIEWSingleUSDOTSearchData.CviewTIN);
                            // TINs are compared only when the user entered one and CVIEW sets
                            // ValidationFlag to "Y". For example, an entered TIN of 123 against a
                            // CVIEW TIN of 456 adds an ENTCLT135 warning that carries the USDOT
                            // and the trimmed TIN. A non-numeric entry parses to 0, so it
                            // mismatches unless CVIEW also returns 0.
                            if (StringUtil.isNotBlank(model.TinNbr) && result.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                            {
                                if (!(serviceTin == tin))
                                {
                                    string errorcode = Constants.CviewErrorCodes.WARNING_ON_VEHICLE_PAGE;
                                    string message = string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT135"), usdot, model.TinNbr.trimToEmpty());
                                    AppError error = new AppError(errorcode, message, true, false, webContext.IsInternal);
                                    cveiwAppErrors.addAppError(error);
                                }
                            }
                        }
                        // Errors from the connector itself are merged into the CVIEW collection
                        // after the TIN comparison.
                        if (output.AppErrors != null && output.AppErrors.IrpError != null)
                        {
                            cveiwAppErrors.addAppErrors(output.AppErrors);
                        }

                        if (cveiwAppErrors != null && cveiwAppErrors.IrpError != null)
                        {
                            // For internal users, each CVIEW error is re-added as a new "CVIEW
                            // OVERRIDE" error with the same message. The fourth constructor
                            // argument matches the overridable flag set on the source error: false
                            // under the intrastate-warning setting for intrastate fleets, true
                            // otherwise.
                            if (webContext.IsInternal)
                            {
                                foreach (var error in cveiwAppErrors.IrpError)
                                {
                                    if (Constants.ShowAllCviewErrorsAsWarningForIntrastate && model.IsIntrastateFleet)
                                    {
                                        error.IsOverridable = false;
                                        appErrs.addAppError(new AppError("CVIEW OVERRIDE", error.getMessage(), false, false, webContext.IsInternal));
                                    }
                                    else
                                    {
                                        error.IsOverridable = true;
                                        appErrs.addAppError(new AppError("CVIEW OVERRIDE", error.getMessage(), false, true, webContext.IsInternal));
                                    }
                                }
                            }
                            else
                            {
                                // For external users under the intrastate-warning setting, every
                                // CVIEW entry, including the TIN mismatch, becomes a warning that
                                // is neither an error nor overridable. Without that setting, only
                                // the connector's own errors are copied into appErrs.
                                if (!continueAsPassThrough)
                                {
                                    if (Constants.ShowAllCviewErrorsAsWarningForIntrastate && model.IsIntrastateFleet)
                                    {
                                        if (cveiwAppErrors != null && cveiwAppErrors.IrpError != null)
                                        {
                                            foreach (var y in cveiwAppErrors.IrpError)
                                            {
                                                y.IsOverridable = false;
                                                y.IsError = false;
                                                appErrs.addAppError(y);
                                            }
                                        }
                                    }
                                    else
                                    { appErrs.addAppErrors(output.AppErrors); }
                                }
                            }
                        }
                    }
                }
            }


            if (webContext.IsIntrastateFleet)
            {
                // For intrastate fleets, the trailer flag in the context follows whether the fleet
                // type is the trailer type.
                webContext.IsTrailerFleet = model.FltType == Constants.FleetTypes.Trailer;
            }

            // The UCR/MCS150 CVIEW lookup runs when either override credential is missing. It
            // receives the errors gathered so far.
            if (model.OUserName == null || model.Password == null)
            {
                appErrs.addAppErrors(this.callCVIEWForUCRAndMCS150(appErrs, model));
            }
            // Errors already held in the web context are merged only when they include overridable
            // ones.
            if (webContext.AppErrors.Get().extractOverridableErrors() != null)
            {
                appErrs.addAppErrors(webContext.AppErrors.Get());
            }

            // Overridable errors, or a chosen override reason, bring up the override
            // authenticator. The route data must hold an "overrideAuthenticatorVM" entry, because
            // it is cast and used without a null check. If authenticated, saving stays enabled and
            // the panel is hidden. If not, saving is disabled, and the errors end up in ModelState
            // at the end.
            if ((appErrs.extractOverridableErrors() != null) || (model.selectedOverrideReason != null))
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                OverrideAuthenticatorVM tempVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];

                if (tempVM.IsAuthenticated)
                {
                    tempVM.Errors = appErrs.extractOverridableErrors();
                    model.overrideAuthenticatorVM = tempVM;
                    enableSave = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    tempVM.Errors = appErrs.extractOverridableErrors();
                    model.overrideAuthenticatorVM = tempVM;
                    enableSave = false;
                }

            }

            // The full fleet validation runs only when no hard error exists yet, so its results
            // join the decision below.
            if (Constants.AppUtil.extractErrors(appErrs) == null)
            {
                appErrs.addAppErrors(this._iFleetQueryService.validateFleet(model.TofleetModelVo(), context));
            }
            if (enableSave)
            {
                if (Constants.AppUtil.extractErrors(appErrs) == null)
                {
                    if (Constants.AppUtil.extractErrors(appErrs) != null)
                    {
                        _CoreUtil.setModelErrors(appErrs, this.ModelState);
                        bindAllDropDowns(model);
                        return View(ControllerConstants.DisplayPage.FleetForm.ToString(), model);
                    }
                    else if ((appErrs.extractOverridableErrors() != null) || (model.selectedOverrideReason != null))
                    {
                        // The authenticator is checked a second time after validateFleet. If
                        // authenticated, FleetDetails is returned at once with all collected
                        // errors. If not, saving is disabled and control falls through to the
                        // FleetForm view at the end.
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;
                        OverrideAuthenticatorVM tempVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];

                        if (tempVM.IsAuthenticated)
                        {
                            tempVM.Errors = appErrs.extractOverridableErrors();
                            model.overrideAuthenticatorVM = tempVM;
                            enableSave = true;
                            model.ShowOverrideAuthenticator = false;
                            _CoreUtil.setModelErrors(appErrs, this.ModelState);
                            return View(ControllerConstants.DisplayPage.FleetDetails.ToString(), model);
                        }
                        else
                        {
                            tempVM.Errors = appErrs.extractOverridableErrors();
                            model.overrideAuthenticatorVM = tempVM;
                            enableSave = false;
                        }

                        _CoreUtil.setModelErrors(appErrs, this.ModelState);
                    }
                    else
                    {
                        // Success path. Zip codes are normalized against their jurisdiction for up
                        // to three addresses and up to two USDOT-change addresses. Entries with a
                        // null zip are left alone.
                        bindAllDropDowns(model);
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
                            if (model.Addressess.Count > 2 && model.Addressess[2].Zip != null)
                            {
                                model.Addressess[2].Zip = Constants.AppUtil.convertZipCode(model.Addressess[2].Zip, model.Addressess[2].Jur);
                            }
                        }

                        if (model.UsDotChangeAddress != null && model.UsDotChangeAddress.Count > 0)
                        {
                            if (model.UsDotChangeAddress[0].Zip != null)
                            {
                                model.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCode(model.UsDotChangeAddress[0].Zip, model.UsDotChangeAddress[0].Jur);
                            }
                            if (model.UsDotChangeAddress.Count > 1 && model.UsDotChangeAddress[1].Zip != null)
                            {
                                model.UsDotChangeAddress[1].Zip = Constants.AppUtil.convertZipCode(model.UsDotChangeAddress[1].Zip, model.UsDotChangeAddress[1].Jur);
                            }
                        }

                        // Outside WY, if any part of the second address (the mailing address) is
                        // filled in, a blank county raises ENTCLT189 when the county setting
                        // requires it.
                        if (model.Addressess.Count > 1 && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                        {
                            if (((StringUtil.equalsIgnoreCase(model.Addressess[1].Jur, Constants.UtilSettings.BaseJuris) && StringUtil.isNotBlank(model.Addressess[1].AddrLine1)) || (StringUtil.isNotBlank(model.Addressess[1].City) || StringUtil.isNotBlank(model.Addressess[1].Jur) || StringUtil.isNotBlank(model.Addressess[1].Zip) || StringUtil.isNotBlank(model.Addressess[1].County))) || StringUtil.isNotBlank(model.Addressess[1].Country))
                            {
                                if (StringUtil.isBlank(model.Addressess[1].County) && Constants.IS_CUSTOMER_COUNTY_REQUIRED)
                                {
                                    appErrs.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT189"), AppResources.lblMailingAddress), false, false, webContext.IsInternal));
                                }
                            }
                        }

                        // Only in ID, the same county rule is applied to the third address, the
                        // one-time mailing address.
                        if (model.Addressess.Count > 2 && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            if (((StringUtil.equalsIgnoreCase(model.Addressess[2].Jur, Constants.UtilSettings.BaseJuris) && StringUtil.isNotBlank(model.Addressess[2].AddrLine1)) || (StringUtil.isNotBlank(model.Addressess[2].City) || StringUtil.isNotBlank(model.Addressess[2].Jur) || StringUtil.isNotBlank(model.Addressess[2].Zip) || StringUtil.isNotBlank(model.Addressess[2].County))) || StringUtil.isNotBlank(model.Addressess[2].Country))
                            {
                                if (StringUtil.isBlank(model.Addressess[2].County) && Constants.IS_CUSTOMER_COUNTY_REQUIRED)
                                {
                                    appErrs.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT189"), AppResources.lblOneTimeMailingAddress), false, false, webContext.IsInternal));
                                }
                            }
                        }
                        //Check Weight-Mile activity for batch billing
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                        {

                            // For RWC outside async mode, active vehicles are counted for the old
                            // expiry period. A count above the configured limit adds IRPFLT115
                            // with that count. For example, with a limit of 500, a fleet of 650
                            // vehicles reports 650.
                            if (!webContext.IsAync)
                            {
                                FleetVehicleDto[] fleetVehicle = _iSupplementQueryService.fetchActiveVehicle(webContext.AccountNumber, webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);

                                if (fleetVehicle.Length > StringUtil.ConvertToInt(Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning))
                                {
                                    appErrs.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT115), (fleetVehicle.Length)), false));
                                }
                            }
                        }

                        // Only entries that are neither errors nor overridable are kept, so
                        // FleetDetails shows warnings alone.
                        appErrs.IrpError = appErrs.IrpError.Where(a => (!a.IsError && !a.IsOverridable)).ToArray();
                        _CoreUtil.setModelErrors(appErrs, this.ModelState);

                        return View(ControllerConstants.DisplayPage.FleetDetails.ToString(), model);
                    }
                }
                else
                {
                    // Hard errors exist, so overridable entries are dropped and only the remaining
                    // ones reach the form.
                    appErrs.IrpError = appErrs.IrpError.Where(a => !a.IsOverridable).ToArray();
                    _CoreUtil.setModelErrors(appErrs, this.ModelState);
                }
            }
            else
            {
                // Saving is disabled after a failed authentication, so every collected entry is
                // shown, the overridable ones included.
                _CoreUtil.setModelErrors(appErrs, this.ModelState);
            }

            // Every path that does not return above ends here on FleetForm, with the drop-downs
            // rebound for redisplay.
            bindAllDropDowns(model);
            return View(ControllerConstants.DisplayPage.FleetForm.ToString(), model);

        }
        #endregion NonActions
    }
}
