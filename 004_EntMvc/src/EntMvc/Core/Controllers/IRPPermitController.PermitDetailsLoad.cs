/*
 * Prepares the permit details page and holds the address helpers that page uses.
 * PermitDetails_Load moves pending errors from webContext into appErrors, loads the enterprise
 * client for the current account number, and narrows the dropdown lists by registrant type. It
 * then fills the main panel and renders the PermitDetails1 view. CallAddressProxy sends an address
 * to the UIC connector and copies the returned county back into both the DTO and the model's
 * mailing address. The other helpers record address validation status changes in hidden fields,
 * join an address into one separator-delimited line, test whether the vehicle fields are empty,
 * and mark required properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.AddressValidation;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc.ViewFeatures;


namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Sets a hidden field only on certain status changes: "M" writes HdnMailAddValidate, "O"
        /// writes HdnVehAddValidate, and any other addressType leaves the model unchanged. A change
        /// from an "E" status to "O" is recorded, and so is a change from "V", " " or "N" to "E" or
        /// "N". For example, previous {"V"} with status "n" stores "n", while previous {"E"} with
        /// status "N" leaves the field as it was.
        /// </summary>
        private void SetValueToHiddenFields(string addressType, string StatusString, string[] previousStatus, PermitDetailsVM model)
        {

            if (StringUtil.equalsIgnoreCase(addressType, "M"))
            {
                // The new status is compared with == here, so only an upper-case "O" matches,
                // while the other tests ignore case.
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnMailAddValidate = StatusString;
                }
                else if ((StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })) || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })) || (StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })))
                {
                    model.HdnMailAddValidate = StatusString;
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, "O"))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnVehAddValidate = StatusString;
                }
                else if ((StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })) || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })) || (StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, new string[2] { "E", "N" })))
                {
                    model.HdnVehAddValidate = StatusString;
                }
            }
        }

        /// <summary>
        /// Maps the address line, city, ZIP, jurisdiction and county into a ValidateAddress request
        /// on the AddressValidate interface, tagged with the current user id. Connector and
        /// response errors are collected in validateErrors, and county data is copied back only
        /// when the connector returned no errors. When the connector returns null, nothing is added
        /// and nothing is changed.
        /// </summary>
        private void CallAddressProxy(ref AddressDto addressDto, AppErrors validateErrors, PermitDetailsVM model)
        {
            UICInput uICInput = null;
            Utility.Standard.Dto.UIC.UICOutput uICOutput = null;
            bool flag = false;
            AddressValidationRequestDto addressValidationRequestDto = new AddressValidationRequestDto
            {
                Address1 = addressDto.Line1,
                City = addressDto.CityDesc,
                ZipCode = addressDto.ZIP,
                JurCode = addressDto.JUR,
                County = addressDto.CountyCode
            };
            uICInput = new UICInput
            {
                ParameterDto = addressValidationRequestDto,
                InterfaceName = "AddressValidate",
                UNAME = webContext.UserId,
                OperationName = "ValidateAddress"
            };
            uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
            if (uICOutput != null)
            {
                // Messages alone are enough to merge the connector's AppErrors, not only hard
                // errors.
                if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uICOutput.AppErrors) != null)
                {
                    validateErrors.addAppErrors(uICOutput.AppErrors);
                    flag = validateErrors.IrpError.Where((AppError a) => a.Message.Contains("MAINGEN02")).Count() > 0;
                }
                if (uICOutput != null && uICOutput != null)
                {
                    if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uICOutput.AppErrors) != null)
                    {
                        validateErrors.addAppErrors(uICOutput.AppErrors);
                    }
                    if (uICOutput.ResponseDto != null)
                    {
                        Utility.Standard.Dto.UIC.AddressValidation.AddressValidationResponseDto addressValidationResponseDto = uICOutput.ResponseDto as Utility.Standard.Dto.UIC.AddressValidation.AddressValidationResponseDto;
                        if (addressValidationResponseDto != null)
                        {
                            // Errors inside the validation response are merged even when the
                            // county update below is skipped.
                            validateErrors.addAppErrors(addressValidationResponseDto.Errors);
                            // Only the connector-level errors gate this step, so messages, or
                            // errors carried only in the response DTO, still let the county be
                            // copied.
                            if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) == null)
                            {
                                addressDto.CountyDesc = addressValidationResponseDto.County;
                                addressDto.CountyCode = addressValidationResponseDto.CountyCd;
                                // For any address that is not type "O", the county also goes to
                                // the first "M" entry in model.Addressess, so the displayed
                                // mailing address matches the DTO.
                                if (!StringUtil.equalsIgnoreCase(addressDto.TypeInd, "O"))
                                {
                                    List<AddressVM> list = (from a in model.Addressess
                                                            where a.AddressType == "M"
                                                            select a).ToList();
                                    if (list != null && list.Count > 0)
                                    {
                                        list[0].County = addressValidationResponseDto.County;
                                        list[0].CountyCode = addressValidationResponseDto.CountyCd;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins TypeInd, Line1, Line2, JUR, ZIP, CityDesc, Country and CountyDesc with
        /// Constants.CmndStrSep and ends the line with a newline. A null field adds nothing between
        /// its separators, so every field keeps its position.
        /// </summary>
        private string getAddressStringFromDto(AddressDto addressDto)
        {
            string str = addressDto.TypeInd + Constants.CmndStrSep + addressDto.Line1 + Constants.CmndStrSep + addressDto.Line2 + Constants.CmndStrSep + addressDto.JUR + Constants.CmndStrSep + addressDto.ZIP + Constants.CmndStrSep + addressDto.CityDesc + Constants.CmndStrSep + addressDto.Country + Constants.CmndStrSep + addressDto.CountyDesc + "\n";
            return str;
        }

        /// <summary>
        /// NonAction keeps this method from being routed, so it runs only when called from inside
        /// the controller.
        /// </summary>
        [NonAction]
        public ActionResult PermitDetails_Load(PermitDetailsVM model)
        {
            logger.debug("Entering in PermitDetails_Load()");
            // Pending errors in webContext are copied into this request's appErrors and then
            // cleared, so the same entries are not copied again on a later call.
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            EntClientDto entDetalsByCAN = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber);
            model.VendorF = CheckForVendorLocation(webContext);
            bindAllDropDown(model);
            // Only the "C" entry stays in the CVOR/RIN type list.
            model.CvorRinTypeList = (from a in model.CvorRinTypeList
                                     where a.Value == "C"
                                     select a).ToList();
            // Type "I" limits the registrant list to "I" and queues the ENTCLT190 message with the
            // individual's name. Type "B" removes "I" from the list, and any other value leaves
            // the list whole.
            if (model.RegistrantTypeID == "I")
            {
                model.RegistrantTypeList = (from a in model.RegistrantTypeList
                                            where a.Value == "I"
                                            select a).ToList();
                webContext.AppErrors.AddAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT190"), Constants.AppUtil.getIndividualCustomerName(model.LegalName, null, null, null)), false));
            }
            else if (model.RegistrantTypeID == "B")
            {
                model.RegistrantTypeList = (from a in model.RegistrantTypeList
                                            where a.Value != "I"
                                            select a).ToList();
            }
            // The HIP function forces type "I" after the list has already been filtered on the old
            // value. It sets a 29-day window: effective on day 0, expiring on day 29.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "HIP"))
            {
                model.RegistrantTypeID = "I";
                model.EffDate = StringUtil.DateToString(DateTime.Now);
                model.ExpDate = StringUtil.DateToString(DateTime.Now.AddDays(29.0));
            }
            // The panel is filled only when a client was found for the account number. The update,
            // delete and renewal functions use the amendment variant.
            if (entDetalsByCAN != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "IRPUPDATEPERMIT", "IRPDELETEPERMIT", "IRPRENEWALPERMIT"))
                {
                    FillMainPnlAmendment(webContext, entDetalsByCAN, model);
                }
                else
                {
                    FillMainPnl(webContext, entDetalsByCAN, model);
                }
            }
            // The IRPACC22 message is added when the first address's jurisdiction matches none of
            // the allowed physical jurisdictions.
            if (model.Addressess != null && model.Addressess[0] != null && !StringUtil.equalsIgnoreCaseOr(model.Addressess[0].Jur, Constants.AllowedPhyscialJur))
            {
                this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPACC22));
            }
            // Documents are shown only when the context holds at least one document name.
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(model);
            }
            logger.debug("Ending PermitDetails_Load");
            return base.View(ControllerConstants.DisplayPage.PermitDetails1.ToString(), model);
        }

        /// <summary>
        /// Redirects to ProcessRequest with displayPage set, so the browser reloads PermitDetails1
        /// through a new GET request.
        /// </summary>
        private ActionResult PermitDetails_Refresh()
        {
            return RedirectToAction("ProcessRequest", ControllerName, new
            {
                displayPage = ControllerConstants.DisplayPage.PermitDetails1.ToString()
            });
        }

        /// <summary>
        /// Returns false as soon as any of UnitNbr, VIN, Owner, OwnerPhyAddr, OwnerMailAddr, Year,
        /// Make, Plate, PermittingPerson, Lessee or UnladenWgt is not blank. Each else-if skips a
        /// check only when result is already false, so the outcome matches testing all eleven
        /// fields.
        /// </summary>
        private bool isPageBlank(PermitDetailsVM model)
        {
            bool result = true;
            if (StringUtil.isNotBlank(model.UnitNbr))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.VIN))
            {
                result = false;
            }
            if (StringUtil.isNotBlank(model.Owner))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.OwnerPhyAddr))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.OwnerMailAddr))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.Year))
            {
                result = false;
            }
            if (StringUtil.isNotBlank(model.Make))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.Plate))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.PermittingPerson))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.Lessee))
            {
                result = false;
            }
            else if (StringUtil.isNotBlank(model.UnladenWgt))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Marks ten fields as required, from UnitNbr to Plate, using keys built from each
        /// property's controller id. Assigning through the indexer overwrites any earlier entry for
        /// the same key.
        /// </summary>
        private void PermitDetails_InitModelState(PermitDetailsVM model)
        {
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.UnitNbr).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.USDOTNo).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.BodyType).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Make).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.EffDate).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Fax).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Email).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Origin).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Destination).ToString()] = true;
            RequiredPropList[_PermitDetailsVM.cIdForController((PermitDetailsVM m) => m.Plate).ToString()] = true;
        }
    }
}
