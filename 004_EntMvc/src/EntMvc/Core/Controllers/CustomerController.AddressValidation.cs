/*
 * Helpers for the customer controller. They build document value objects for service-provider
 * clients, check submitted client addresses through a UIC connector call, route a row picked in
 * the update search grid, and serve one page of clients as JSON for a data table. Address checking
 * depends on a snapshot string kept in HdnAddressString. getAddressStringFromDto writes that
 * string and extractPreviousAddressDtos reads it back, so both must use the same field order and
 * separators. The per-type hidden status fields hold "V", "O", "E" or "N". They decide whether an
 * unchanged address is sent for checking again or is treated as settled.
 */
using Utility.Core.Models.Customer;
namespace EntMvc.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using Microsoft.AspNetCore.Mvc;

    using EntServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Util;

    using Utility.Core.Models;
    using Utility.Core.MVC;
    using Utility.Core.Util;
    using Utility.Standard.Dto.GRATIS;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.UIC.LCS;
    using Utility.Standard.Dto.UIC;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;

    using EntClientAddressDto = Utility.Standard.Dto.Enterprise.EntClientAddressDto;
    using EntClientDto = Utility.Standard.Dto.Enterprise.EntClientDto;
    using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;

    public partial class CustomerController : BaseController
    {
        #region CustomerInquiry private method



        /// <summary>
        /// Returns an empty list unless ClientType equals the service-provider constant, ignoring
        /// case. For a service provider it returns exactly four entries in a fixed order: PPACC,
        /// SPAUT, UACC, OTHER.
        /// </summary>
        private List<Utility.Standard.Vo.Enterprise.DocumentsVo> getDocumentVos(CustomerDetailsVM customerModel)
        {
            List<Utility.Standard.Vo.Enterprise.DocumentsVo> documents = new List<Utility.Standard.Vo.Enterprise.DocumentsVo>();
            Dictionary<string, string> documentStatus=getDocumentStatues();

            if (StringUtil.equalsIgnoreCase(customerModel.ClientType, Constants.ClientType.ServiceProvider))
            {

                // In getListofDocumetVo the fourth argument becomes Status, the fifth becomes
                // DocumentRefNo, and the sixth is parsed into DocNo.
                documents.Add(getListofDocumetVo("PPACC", "Pre-Paid Account", customerModel.Document.PPADocNumber, customerModel.Document.PrePaidAccount,customerModel.Document.PPADocNumber,customerModel.Document.PPADBDocNbr));
                documents.Add(getListofDocumetVo("SPAUT", "Service Provider Authorization", customerModel.Document.SPADocNumber, customerModel.Document.ServiceProviderAuthorization, customerModel.Document.SPADocNumber, customerModel.Document.SPADBDocNbr));
                // For UACC and OTHER the same field is passed in both the third and fourth
                // positions, so Status carries the UserAccount or Other value itself.
                documents.Add(getListofDocumetVo("UACC", "Bond Certificate", customerModel.Document.UserAccount, customerModel.Document.UserAccount, customerModel.Document.UADocNumber, customerModel.Document.UADBDocNbr));
                documents.Add(getListofDocumetVo("OTHER", "Bond Certificate", customerModel.Document.Other, customerModel.Document.Other, customerModel.Document.ODocNumber, customerModel.Document.ODBDocNbr));

            }

            return documents;
        }

        /// <summary>
        /// Loads the DOCSTAT code table in the user's preferred language and turns it into select
        /// items. It then returns a map from each item's Value to its Text. Dictionary.Add throws
        /// ArgumentException if two items share a Value.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues() 
        {
            Dictionary<string, string> documentStatuses = new Dictionary<string, string>();
            Dictionary<string, string> codes = _CodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
            var statusList = Constants.AppUtil.getSelectListItemsWithCode(codes, false, "");
            if (statusList.Count > 0)
            {
                foreach (var item in statusList)
                {
                    documentStatuses.Add(item.Value, item.Text);
                }
            }

            return documentStatuses;
        }

        /// <summary>
        /// DocNo becomes 0 when docNbr is blank; otherwise it is parsed with
        /// StringUtil.ConvertToInt. DocumentRefNo becomes "0" only when docRefNbr is null. For
        /// example, docRefNbr "" stays "", while docRefNbr null becomes "0".
        /// </summary>
        private Utility.Standard.Vo.Enterprise.DocumentsVo getListofDocumetVo(string docCode, string documentDesc, string hfValue, string status, string docRefNbr, string docNbr)
        {
            Utility.Standard.Vo.Enterprise.DocumentsVo documents = new Utility.Standard.Vo.Enterprise.DocumentsVo();
            documents.DocumentCode = docCode;
            documents.DocumentDesc = documentDesc;
            documents.Status = status;
            documents.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            documents.DocumentRefNo = docRefNbr == null ? "0" : docRefNbr;
            return documents;
        }

        /// <summary>
        /// Compares the submitted addresses with the snapshot kept in HdnAddressString, sends them
        /// to the VELLENOService lookup, and updates the per-type hidden status fields and the override
        /// flags. Returns messages for the view. addressDtos is modified in place.
        /// </summary>
        private AppErrors validateAddresses(
                                        List<EntClientAddressDto> addressDtos,
                                        CustomerDetailsVM model,
                                        String clientAppType
                                        )
        {
            // The AppErrors built here collects service-level messages from the connector call
            // plus per-address messages labelled with the address type. It is the method's only
            // return value, while status changes go straight onto the model.
            logger.debug("Entering CustomerController.validateAddresses()");
            AppErrors appErrors = new AppErrors();

            List<EntClientAddressDto> prevAddressDtos = new List<EntClientAddressDto>();

            String dtoString = "";
            String preAddressString = "";
            String fieldValidatedName = "";
            // When a snapshot exists, it is parsed back into DTOs. Otherwise blank P, M and S
            // entries stand in, so any submitted address with a non-empty compared field counts as
            // changed on first submission.
            if (model.HdnAddressString != null && model.HdnAddressString != "")
            {
                preAddressString = model.HdnAddressString;
                prevAddressDtos = extractPreviousAddressDtos(preAddressString);
            }
            else
            {
                EntClientAddressDto prevPAddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevPAddresDto, "P");
                prevAddressDtos.Add(prevPAddresDto);
                EntClientAddressDto prevMAddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevMAddresDto, "M");
                prevAddressDtos.Add(prevMAddresDto);
                EntClientAddressDto prevSAddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevSAddresDto, "S");
                prevAddressDtos.Add(prevSAddresDto);
            }

            // Each submitted address is copied into an AddressDto for the lookup request, at the
            // same index. Blank line two and county fields become "", and county values are
            // trimmed. The index is what later ties each lookup result back to its submitted
            // address.
            List<AddressDto> addressDto = new List<AddressDto>();
            for (int i = 0; i < addressDtos.Count; i++)
            {
                AddressDto a = new AddressDto();
                a.Line1 = addressDtos[i].addrlineOne;
                a.Line2 = (StringUtil.isBlank(addressDtos[i].addrlineTwo)) ? "" : addressDtos[i].addrlineTwo;
                a.CityCd = addressDtos[i].cityCd;
                a.CityDesc = addressDtos[i].city;
                a.ZIP = addressDtos[i].zip;
                a.JUR = addressDtos[i].juris;
                a.Country = addressDtos[i].country;
                a.TypeInd = addressDtos[i].getAddrType();
                a.CountyCode = StringUtil.isBlank(addressDtos[i].countyCd) ? "" : addressDtos[i].countyCd.Trim();
                a.CountyDesc = StringUtil.isBlank(addressDtos[i].county) ? "" : addressDtos[i].county.Trim();
                addressDto.Add(a);
            }

            List<AppErrors> appErrorList = new List<AppErrors>();
            UICInput uICInput = null;
            UICOutput uICOutput = null;
            ValidateAddressPCLookupRequest validateAddressPCLookupRequest;

            // appErrorList goes into the request empty. The code below reads it as holding one
            // AppErrors entry per address, in submission order, and indexes it with the same i as
            // addressDtos.
            validateAddressPCLookupRequest = new ValidateAddressPCLookupRequest { addressDtos = addressDto, pcLookupErrors = appErrorList };
            uICInput = new UICInput { ParameterDto = validateAddressPCLookupRequest, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "ValidateAddressPCLookup" };
            // Errors or messages on the connector output itself are merged into the returned
            // errors. A null output adds nothing here.
            uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
            if (uICOutput != null)
            {
                if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uICOutput.AppErrors) != null)
                {
                    appErrors.addAppErrors(uICOutput.AppErrors);
                }
            }

            // Writes the lookup's values back into the caller's DTOs in place, by index. Line two
            // and the type indicator are not copied back, so the submitted line two is kept.
            for (int i = 0; i < addressDto.Count; i++)
            {
                addressDtos[i].addrlineOne = addressDto[i].Line1;
                addressDtos[i].cityCd = addressDto[i].CityCd;
                addressDtos[i].city = addressDto[i].CityDesc;
                addressDtos[i].zip = addressDto[i].ZIP;
                addressDtos[i].juris = addressDto[i].JUR;
                addressDtos[i].country = addressDto[i].Country;
                addressDtos[i].countyCd = addressDto[i].CountyCode;
                addressDtos[i].county = addressDto[i].CountyDesc;
            }

            // The per-address comparison runs only when there is exactly one result entry per
            // submitted address. Any other count falls through to the branch that reports just the
            // first entry's errors.
            if (appErrorList.Count() == addressDtos.Count)
            {
                // The main path covers submissions with no more addresses than the snapshot holds.
                // When there are more, only a mailing address at index 1 is handled, in the
                // else-if below.
                if (!(addressDtos.Count > prevAddressDtos.Count))
                {
                    // Every submitted address is paired with each snapshot entry of the same type.
                    // Entries of other types are skipped.
                    for (int i = 0; i < addressDtos.Count; i++)
                    {
                        for (int j = 0; j < prevAddressDtos.Count; j++)
                        {
                            if (addressDtos[i].getAddrType() == prevAddressDtos[j].getAddrType())
                            {
                                // The label chosen here is appended in brackets to every message
                                // for this address. For example, a physical-address message reads
                                // "text [label]".
                                switch (addressDtos[i].getAddrType())
                                {
                                    case "P":
                                        fieldValidatedName = AppResources.lblPhysicalAddress; break;
                                    case "M":
                                        fieldValidatedName = AppResources.lblMailingAddress; break;
                                    case "S":
                                        fieldValidatedName = AppResources.lblShippingAdd; break;
                                }
                                // An address is re-checked when any of these trimmed fields
                                // differs from the snapshot: line one, line two, jurisdiction,
                                // zip, city or country. County is not compared. An address is also
                                // re-checked when its type's hidden status is neither "V" nor "O",
                                // ignoring case. For example, an unchanged physical address whose
                                // status is "E" is still re-checked, while one at "V" goes to the
                                // else branch.
                                if (prevAddressDtos == null ||
                                        !addressDtos[i].getAddrlineOne().Trim().Equals(prevAddressDtos[j].getAddrlineOne().Trim())
                                                        || !addressDtos[i].getAddrlineTwo().Trim().Equals(prevAddressDtos[j].getAddrlineTwo().Trim())
                                                        || !addressDtos[i].getJuris().Trim().Equals(prevAddressDtos[j].getJuris().Trim())
                                                        || !addressDtos[i].getZip().Trim().Equals(prevAddressDtos[j].getZip().Trim())
                                                        || !addressDtos[i].getCity().Trim().Equals(prevAddressDtos[j].getCity().Trim())
                                                        || !addressDtos[i].getCountry().Trim().Equals(prevAddressDtos[j].getCountry().Trim())
                                                        || ((addressDtos[i].getAddrType() == "P" && (!StringUtil.equalsIgnoreCaseOr(model.HdnPhyAddValidate, "V", "O")))
                                                                || (addressDtos[i].getAddrType() == "M" && (!StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, "V", "O")))
                                                                || (addressDtos[i].getAddrType() == "S" && (!StringUtil.equalsIgnoreCaseOr(model.HdnShpAddValidate, "V", "O")))))
                                {

                                    Boolean validationError = true;
                                    AppErrors errors = new AppErrors();
                                    // Uses the lookup result at the same index as the submitted
                                    // address, per the ordering set up when the request was built.
                                    errors = appErrorList[i];
                                    // No errors for this address: its status becomes "V", except
                                    // when the IRP function is "CFF", where the status is left as
                                    // it was. Any non-error messages are still passed on as
                                    // warnings, shown by AppError(..., false).
                                    if (Constants.AppUtil.extractErrors(errors) == null)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CFF"))
                                        {
                                            if (addressDtos[i].getAddrType() == "P")
                                            {
                                                model.HdnPhyAddValidate = "V";
                                            }

                                            if (addressDtos[i].getAddrType() == "M")
                                            {
                                                model.HdnMailAddValidate = "V";
                                            }

                                            if (addressDtos[i].getAddrType() == "S")
                                            {
                                                model.HdnShpAddValidate = "V";
                                            }
                                        }

                                        if (errors.getIrpError() != null)
                                        {
                                            foreach (var error in errors.getIrpError())
                                            {
                                                appErrors.addAppError(new AppError(error.getMessage() + " [" + fieldValidatedName + "]", false));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With errors present, each entry is added as an error if
                                        // isError() is true. Otherwise it is added as a non-error
                                        // AppError, matching the flag used in the success branch.
                                        foreach (var error in errors.getIrpError())
                                        {
                                            if (error.isError())
                                                appErrors.addAppError((error.getMessage() + " [" + fieldValidatedName + "]"));
                                            else
                                                appErrors.addAppError(new AppError(error.getMessage() + " [" + fieldValidatedName + "]", false));
                                        }
                                        if (!validationError)
                                        {
                                            SetValueToHiddenFields(addressDtos[i].getAddrType(), "N", new string[] { "V", "N", " " }, model);
                                        }
                                        else
                                        {
                                            // The allowed-previous array contains "V", " " and
                                            // "N". Together with the new value "E", this meets the
                                            // E/N rule in SetValueToHiddenFields, so this address
                                            // type's hidden status becomes "E".
                                            SetValueToHiddenFields(addressDtos[i].getAddrType(), "E", new string[] { "V", "N", " " }, model);
                                        }
                                    }
                                }
                                else
                                {
                                    // The address is unchanged and already "V" or "O". Status "O"
                                    // adds an override notice as a non-error message. The
                                    // Addressess indexes are fixed: 0 is physical and 1 is
                                    // mailing.
                                    if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), "P"))
                                    {
                                        if (model.HdnPhyAddValidate == "O")
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR74), false));
                                            model.Addressess[0].addressOverridenFlag = "Y";
                                        }
                                        else
                                        {
                                            model.Addressess[0].addressOverridenFlag = "N";
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), "M"))
                                    {
                                        if (model.HdnMailAddValidate == "O")
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR78), false));
                                            model.Addressess[1].addressOverridenFlag = "Y";
                                        }
                                        else
                                        {
                                            model.Addressess[1].addressOverridenFlag = "N";
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), "S"))
                                    {
                                        // For shipping, only the notice is added. No overridden
                                        // flag is set, because no Addressess slot is written for
                                        // this type.
                                        if (model.HdnShpAddValidate == "O")
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR82), false));
                                        }
                                    }
                                }
                            }
                        }
                        // HdnAddressString is rebuilt from the submitted addresses in submission
                        // order and overwritten after each one. After the loop it holds every
                        // submitted address, ready to serve as the snapshot on the next post.
                        dtoString += getAddressStringFromDto(addressDtos[i]);
                        model.HdnAddressString = dtoString;
                    }
                }
                else if (addressDtos[1].getAddrType() == "M")
                {

                    // In this branch every message for the mailing address is added as an error,
                    // whatever its isError value.
                    fieldValidatedName = AppResources.lblMailingAddress;
                    if (appErrorList[1].IrpError != null)
                    {
                        foreach (var error in appErrorList[1].getIrpError())
                        {
                            appErrors.addAppError((error.getMessage() + " [" + fieldValidatedName + "]"));
                        }
                    }
                    dtoString += getAddressStringFromDto(addressDtos[1]);
                    // The new mailing line is appended to the existing snapshot, not replacing it.
                    // The mailing status is then forced to "E", so the address is re-checked on
                    // the next submission.
                    model.HdnAddressString = model.HdnAddressString + dtoString;
                    model.HdnMailAddValidate = "E";

                }
            }
            else
            {
                // When the result count does not match the address count, only the first result
                // entry's messages are passed on.
                if (appErrorList.Count > 0)
                {
                    appErrors.addAppErrors(appErrorList[0]);
                }
            }

            logger.debug("Exiting CustomerController.validateAddresses()");
            return appErrors;
        }
        /// <summary>
        /// AddressString is created for the Address dto
        /// Format of the string is address type#address line one#address line two#jurisdiction#zip#city#country#county code
        /// '#' is birary value of value 35
        /// '\n' is birary value of value 10
        /// </summary>
        /// <param name="addressDto"></param>
        /// <returns>formatted String</returns>
        private string getAddressStringFromDto(EntClientAddressDto addressDto)
        {
            Char separator = Convert.ToChar(35);
            // County code is written as the eighth field. extractPreviousAddressDtos keeps it only
            // for physical entries, and the change check in validateAddresses ignores county.
            String dtoString = addressDto.getAddrType() + separator + addressDto.getAddrlineOne()
                                            + separator + addressDto.getAddrlineTwo() + separator + addressDto.getJuris()
                                            + separator + addressDto.getZip() + separator + addressDto.getCity()
                                            + separator + addressDto.getCountry() + separator + addressDto.getCountyCd() + "\n";
            return dtoString;
        }

        /// <summary>
        /// Validates the Re-Validated address and sets the value the view.
        /// </summary>
        /// <param name="addressType">
        /// 
        /// </param>
        /// <param name="StatusString"></param> 
        /// <param name="previousStatus"></param>
        /// <param name="model"></param>
        private void SetValueToHiddenFields(String addressType, String StatusString, String[] previousStatus, CustomerDetailsVM model)
        {
            // previousStatus is the caller's list of states that permit a change. The hidden
            // field's current value is not read. "O" is stored only when the list contains "E" and
            // the new value is exactly "O". "E" or "N" is stored, ignoring case, when the list
            // contains "V", " " or "N". Any other combination, or a type other than P, M or S,
            // leaves the model unchanged.
            if (StringUtil.equalsIgnoreCase(addressType, "P"))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnPhyAddValidate = StatusString;
                }
                else if ((((StringUtil.equalsIgnoreCaseOr("V", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr(" ", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr("N", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))))
                {
                    model.HdnPhyAddValidate = StatusString;
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, "M"))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnMailAddValidate = StatusString;
                }
                else if ((((StringUtil.equalsIgnoreCaseOr("V", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr(" ", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr("N", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))))
                {
                    model.HdnMailAddValidate = StatusString;
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, "S"))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnShpAddValidate = StatusString;
                }
                else if ((((StringUtil.equalsIgnoreCaseOr("V", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr(" ", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))) ||
                           ((StringUtil.equalsIgnoreCaseOr("N", previousStatus)) && (StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))))
                {
                    model.HdnShpAddValidate = StatusString;
                }
            }
        }

        /// <summary>
        /// Sets teh Default values of the Address dto
        /// </summary>
        /// <param name="prevPAddresDto"></param>
        /// <param name="addressType"></param>
        private void SetBlankAddressDto(EntClientAddressDto prevPAddresDto, String addressType)
        {
            // Every text field is set to "" instead of null. A blank entry can then go through the
            // Trim and Equals comparisons in validateAddresses and match only a submitted address
            // whose compared fields are also empty.
            prevPAddresDto.setAddrType(addressType);
            prevPAddresDto.setAddrlineOne("");
            prevPAddresDto.setAddrlineTwo("");
            prevPAddresDto.setJuris("");
            prevPAddresDto.setZip("");
            prevPAddresDto.setCity("");
            prevPAddresDto.setCountry("");
            prevPAddresDto.setCounty("");
            prevPAddresDto.setCountyCd("");
        }

        /// <summary>
        /// Takes the model hidden variable which contains the string corresponding to the previously validated address and constructs
        /// a list with the EntClientAddressDtos object based on that
        /// </summary>
        /// <param name="preAddressString"></param>
        /// <returns>List of EntClientAddressDto</returns>
        private List<EntClientAddressDto> extractPreviousAddressDtos(String preAddressString)
        {

            List<EntClientAddressDto> prevAddressDtos = new List<EntClientAddressDto>();
            String[] prevAddressStrings;
            String[] prevAddressString;
            //In the string added by the controller the addresses are seperated by line feed
            //In the string the data within each of these addresses are seperated by #
            prevAddressStrings = preAddressString.Split('\n');
            for (int i = 0; i < prevAddressStrings.Length; i++)
            {

                // The snapshot ends with a newline, so Split leaves a final empty piece. The
                // length check skips it.
                if (prevAddressStrings[i] != null && prevAddressStrings[i].Length > 0)
                {
                    // A physical line needs at least eight '#'-separated fields, and a mailing or
                    // shipping line at least seven. Otherwise the index access below throws
                    // IndexOutOfRangeException.
                    prevAddressString = prevAddressStrings[i].Split(Convert.ToChar(35));
                    EntClientAddressDto prevPAddresDto = null;

                    // Lines whose first field is not P, M or S, ignoring case, are dropped
                    // silently. A lower-case "p" is stored as "P", while M and S keep the case
                    // found in the string.
                    if (StringUtil.equalsIgnoreCase(prevAddressString[0], "P"))
                    {
                        prevPAddresDto = new EntClientAddressDto();
                        prevPAddresDto.setAddrType("P");
                        prevPAddresDto.setAddrlineOne(prevAddressString[1]);
                        prevPAddresDto.setAddrlineTwo(prevAddressString[2]);
                        prevPAddresDto.setJuris(prevAddressString[3]);
                        prevPAddresDto.setZip(prevAddressString[4]);
                        prevPAddresDto.setCity(prevAddressString[5]);
                        prevPAddresDto.setCountry(prevAddressString[6]);
                        prevPAddresDto.setCountyCd(prevAddressString[7]);

                        prevAddressDtos.Add(prevPAddresDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(prevAddressString[0], "M") || StringUtil.equalsIgnoreCase(prevAddressString[0], "S"))
                    {

                        prevPAddresDto = new EntClientAddressDto();
                        prevPAddresDto.setAddrType(prevAddressString[0]);
                        prevPAddresDto.setAddrlineOne(prevAddressString[1]);
                        prevPAddresDto.setAddrlineTwo(prevAddressString[2]);
                        prevPAddresDto.setJuris(prevAddressString[3]);
                        prevPAddresDto.setZip(prevAddressString[4]);
                        prevPAddresDto.setCity(prevAddressString[5]);
                        prevPAddresDto.setCountry(prevAddressString[6]);
                        // Mailing and shipping entries always get an empty county code, even if
                        // one was written into the snapshot.
                        prevPAddresDto.setCountyCd("");

                        prevAddressDtos.Add(prevPAddresDto);
                    }
                }
            }
            return prevAddressDtos;
        }


        #endregion

        /* ----------------------------------------------------Update Start ----------------------------------------------------*/
        private ActionResult CustomerUpdateSearch_GridSelect(CustomerSearchVM model)
        {
            ActionResult returnedAction = null;

            // An invalid model re-renders the update search view. A valid model with a grid_target
            // other than "CustomerUpdateGrid" returns null.
            if (ModelState.IsValid)
            {
                switch (model.grid_target)
                {
                    case "CustomerUpdateGrid":
                    
                        {
                            // The grid argument is passed through getCelticDecrypted and split on
                            // '#'. The parts are read as [0] the account number, [1] the customer
                            // id, and [2] the type, where "I" maps to "I" and anything else to
                            // "B". Fewer than three parts throws IndexOutOfRangeException.
                            String clientId = _ServiceUtil.getCelticDecrypted(model.grid_argument);

                            String[] idArray = clientId.Split('#');

                            webContext.SupplementDescHeader = AppResources.lblUpdateClient;

                            Int32? client_Can = StringUtil.ConvertToInt(idArray[0]);
                            var custnquiry = new MnFrmCustomerInqDto
                            {
                                CustId = idArray[1],
                                CustType = StringUtil.equalsIgnoreCaseOr(idArray[2], "I") ? "I" : "B"
                            };
                                               
                            AppErrors appErrors = new AppErrors();
                            if (Constants.AppUtil.extractErrors(appErrors) != null)
                            {
                                // If the first error's message contains "3250", an ENTCLT192
                                // message formatted with the customer id is added.
                                if (appErrors.IrpError[0].Message.Contains("3250"))
                                {
                                    appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT192"), custnquiry.CustId));
                                }
                            }

                            if (Constants.AppUtil.extractErrors(appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(appErrors, ModelState);
                                model.IsDisplayGrid = true;
                                returnedAction = View(ControllerConstants.DisplayPage.CustomerUpdateSearch.ToString(), model);
                            }
                            else
                            {
                                // On the success path, the selected account number is stored on
                                // webContext before redirecting. The CustomerNewUpdate page
                                // handled by ProcessRequest is then reached with that account in
                                // context.
                                webContext.AccountNumber = StringUtil.ConvertToInt(idArray[0]);
                                returnedAction = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.CustomerNewUpdate.ToString() });
                                _CoreUtil.setModelErrors(appErrors, ModelState);
                            }
                        }

                        break;
                }

            }
            else
            {
                returnedAction = View(ControllerConstants.DisplayPage.CustomerUpdateSearch.ToString(), model);
            }
            return returnedAction;
        }

        /* ----------------------------------------------------Update End ----------------------------------------------------*/

     //get Customer List For Enquiry
		/// <summary>
		/// Get Customer List For Enqiuiry 
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public ActionResult getCustListForEnq(JQueryDataTableParamModel param)
		{
			// Blank numeric filters become 0. Non-blank text that is not a valid integer makes
			// Convert.ToInt32 throw FormatException.
			int AccountNo = (this.Request.Form[AppConstants.GridConstants.AccountNo].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(this.Request.Form[AppConstants.GridConstants.AccountNo]);
			int USDOT = (this.Request.Form[AppConstants.GridConstants.USDOT].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(this.Request.Form[AppConstants.GridConstants.USDOT]);
			int BN = (this.Request.Form[AppConstants.GridConstants.BN].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(this.Request.Form[AppConstants.GridConstants.BN]);
			int ParentRin = (this.Request.Form[AppConstants.GridConstants.ParentRin].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(this.Request.Form[AppConstants.GridConstants.ParentRin]);
			string NscNumber = this.Request.Form[AppConstants.GridConstants.NscNumber].ToString().Trim();
			string LegalName = this.Request.Form[AppConstants.GridConstants.LegalName].ToString().Trim();
			string ClientType = this.Request.Form[AppConstants.GridConstants.ClientType].ToString().Trim();
			string DbaName = this.Request.Form[AppConstants.GridConstants.DbaName].ToString().Trim();
			// History is included only when the posted value is exactly "True" after trimming,
			// with case counted.
			bool HistCheck = (this.Request.Form[AppConstants.GridConstants.HistCheck].ToString().Trim() == "True") ? true : false;

			// Starts at -1 and is overwritten through the ref argument of getDsClientDtoFor with
			// the total matching row count.
			int v_TotalRowsInDB = -1;

			SortDirection sortDirection = SortDirection.Ascending;
			string SortOrder = string.Empty;

			// The column names in this array are passed to getSortExpressionsForDataTable, which
			// returns the sort expression and direction. The order of the array should follow the
			// grid's sortable columns.
			String[] orderColumns = {AppConstants.GridConstants.CAN, AppConstants.GridConstants.Parent_RIN, AppConstants.GridConstants.TIN, AppConstants.GridConstants.BN,
									AppConstants.GridConstants.NSC, AppConstants.GridConstants.BusName, AppConstants.GridConstants.ClntAppType,
									AppConstants.GridConstants.CLNTSTATUS};
			_CoreUtil.getSortExpressionsForDataTable(this.Request, param, orderColumns, out SortOrder, out sortDirection);

			// Falls back to sorting by CAN when no sort expression comes back.
			if (StringUtil.isBlank(SortOrder))
			{
				SortOrder = AppConstants.GridConstants.CAN;
			}
			// Page numbers start at 1 and use integer division. For example, with a BLOCK_SIZE of
			// 50 and iDisplayStart 120, the page is 120 / 50 + 1 = 3.
			int PageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
			int BlockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);
			//Logic to populate the grid
			IEntClientQueryService entClientQueryService = this._entClientQueryService;
			int ClientCAN = AccountNo;
			int ClientBN = BN;
			int ClientTin = USDOT;
			int ParentRIN = ParentRin;
			string strNSCNo = NscNumber;
			string strClientName = LegalName;
			string CLNTAppType = ClientType;
			int BlockNo = PageNumber;
			string Sortexp = SortOrder;
			SortDirection SortOrder1 = sortDirection;
			int Blocksize = BlockSize;
			

			var cur_DataSet = entClientQueryService.getDsClientDtoFor(ClientCAN,
																	 ClientBN,
																	 ClientTin,
																	 ParentRIN,
																	 strNSCNo,
																	 strClientName,
																	 CLNTAppType,
																	 BlockNo,
																	 Sortexp,
																	 SortOrder1,
																	 Blocksize,
																	 ref v_TotalRowsInDB,
																	 DbaName,
																	 "",
																	 HistCheck,
                                                                     0,
                                                                     false,
                                                                     false);
			string driverDecryptedCAN = string.Empty;
			// Only when exactly one client matches is a link value built, from the
			// CustomerNewUpdate page name, the command separator and that row's CAN. It is
			// returned URL-decoded as DriverCAN; otherwise DriverCAN is empty.
			if (cur_DataSet.Tables[0].Rows.Count == 1)
			{
				driverDecryptedCAN = _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CustomerNewUpdate.ToString() + Constants.CmndStrSep + cur_DataSet.Tables[0].Rows[0]["CAN"].ToString());
			}
			// Status descriptions come from the ENTCLSTS code table in the user's language. The
			// indexer below throws KeyNotFoundException if a row's status code is missing from it.
			Dictionary<string, string> AllItems = _CodeTableQueryService.getAllCodeTable(CodeTableNames.ENTCLSTS, webContext.UserLanguagePref);
			// Each row becomes a string array in grid column order. The columns are an empty
			// child-row slot, CAN, parent RIN, TIN, NSC, business name, application type, "status
			// - description", and a per-row link value. Parent RIN is shown left-padded to nine
			// characters only when it parses above 0. TIN is blank when it is 0 or null, otherwise
			// zero-padded to nine digits, so 12345 becomes "000012345". The query is deferred and
			// runs when Json serialises it.
			var rows = from t in cur_DataSet.Tables[0].AsEnumerable()
					   select new[]
						  {
								   "",//this row is used for child rows in grid
								   (t.Field<object>("CAN") ?? string.Empty).ToString(), StringUtil.ConvertToInt((t.Field<object>("PARENT_RIN")??string.Empty).ToString())>0?StringUtil.leftPad(t.Field<object>("PARENT_RIN").ToString(),9):"",
								   ((t.Field<object>("TIN") ?? 0).ToString() == "0")? string.Empty : t.Field<object>("TIN").ToString().PadLeft(9,'0'),
								   (t.Field<object>("NSC") ?? string.Empty).ToString(),
								   (t.Field<object>("BUS_NAME") ?? string.Empty).ToString(), showApplicationType((t.Field<object>("CLIENT_APP_TYPE") ?? string.Empty).ToString(),(t.Field<object>("CLIENT_TYPE") ?? string.Empty).ToString()),
								   t.Field<object>("CLIENT_STATUS").ToString()+" - "+AllItems[t.Field<object>("CLIENT_STATUS").ToString()],
								   _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CustomerNewUpdate.ToString() + Constants.CmndStrSep + (t.Field<object>("CAN") ?? 0).ToString())
						  };


			// Both total counts carry the database total, since filtering happens server-side.
			// IsFiltered is true when that total exceeds CLIENT_SIDE_MAX_RECORDS.
			return Json(new
			{
				sEcho = param.sEcho,
				iTotalRecords = v_TotalRowsInDB,
				iTotalDisplayRecords = v_TotalRowsInDB,
				aaData = rows,
				IsFiltered = (v_TotalRowsInDB > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
				DriverCAN = HttpUtility.UrlDecode(driverDecryptedCAN)
			});
		}
    }
}
