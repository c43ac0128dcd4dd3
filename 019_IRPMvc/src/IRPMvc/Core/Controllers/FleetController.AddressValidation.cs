/*
 * Loads the stored fleet record into the Fleet page model and validates the fleet's addresses,
 * expiration date and physical jurisdiction, returning any problems as AppErrors.
 * bindValuesOnFleetPage reads the fleet, customer, code-table and document data through query
 * services keyed by the account and fleet held in webContext. validateAddresses sends the
 * submitted addresses to the UIC connector's ValidateAddressPCLookup operation and compares each
 * address with a snapshot of the last posted addresses kept in model.HdnAddressString. It also
 * moves the per-type hidden flags HdnPhyAddValidate, HdnMailAddValidate and HdnShpAddValidate
 * between states such as "V", "E" and "O". getAddressStringFromDto writes that snapshot and
 * extractPreviousAddressDtos reads it back, so the two must keep the same field order and
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Utility.Core.MVC;
using Utility.Core.Models.Fleet;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Core.Models.ReportingService;
using Utility.Standard.Dto.Enterprise;
namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// It contains action methods which handles all the operations on Fleet Info page.
    /// </summary>
    public partial class FleetController : BaseController
    {
        /// <summary>
        /// bind values on Fleet page.
        /// </summary>
        public void bindValuesOnFleetPage(FleetModel model, IFormCollection incommingFormCollection)
        {
            // Account and fleet number always come from webContext, even if the fleet lookup below
            // finds nothing; the fleet number is zero-padded to three digits, so 7 becomes "007".
            model.AccountNo = webContext.AccountNumber;
            model.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
            // The fleet is read by account, fleet number and expiry year and month; when it is
            // null, nothing else is bound, including the dropdowns, comments and documents.
            FleetDto resFleet = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (resFleet != null)
            {
                model.FltStatus = resFleet.FltStatus;
                model.RegistrantName = resFleet.RegistrantName;
                model.DBA = resFleet.DBA;
                // Customer data is reached through the CAN looked up from the account number; when
                // no client is found, setFleetModel and the carrier type are skipped but the rest
                // of the page is still bound.
                int can = _iAccountQueryService.getCan(webContext.AccountNumber);
                EntClientDto entClientdto = _iCustomerQueryService.getEntClientDtoByCan(can);
                
                bindAllDropDowns(model);
                if (entClientdto != null)
                {
                    model.setFleetModel(entClientdto);
                    // The carrier type code is turned into a display text from the "CARRTYP" code
                    // table, in the user's preferred language.
                    model.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", entClientdto.carrierType, webContext.UserLanguagePref);

                }
                
                // Reporting-service values are filled from the fleet record only when the model
                // has none yet, so a model that already carries a ReportingServiceVM keeps its
                // values.
                if (model.reportingServices == null)
                {
                    model.reportingServices = new ReportingServiceVM();
                    model.reportingServices.ParentPropName = "reportingServices";
                    model.reportingServices.ServiceProviderID = resFleet.SrvcProviderId.ToString();
                    model.reportingServices.PowerOfAttEffDate = resFleet.PoaEffDt.ToShortDateString();
                    model.reportingServices.PowerOfAttExpDate = resFleet.PoaExpDt.ToShortDateString();
                    // Power of attorney counts as checked when the stored value is "Y" in any
                    // case.
                    model.reportingServices.checkedPwrattoony = StringUtil.equalsIgnoreCase(resFleet.PowerOfAttorney, "Y");
                }
                
                model.ContactName = resFleet.ContactName;
                model.Email = resFleet.EMailID;
                model.PhoneNumber = resFleet.PhoneNumber;
                model.ExtensionNumber = resFleet.ExtensionNumber;
                model.FlCellNbr = resFleet.FlCellNbr;
                model.FaxNo = resFleet.FaxNo;
                // TIN and USDOT numbers are shown as nine digits with leading zeros, so 12345
                // becomes "000012345".
                model.TinNbr = resFleet.TinNbr.ToString("000000000");
                model.UsdotNbr = resFleet.UsdotNbr.ToString().PadLeft(9,'0');
                model.FltType = resFleet.FltType;
                model.CommodityClass = resFleet.CommodityClass;
                model.FltEffDate = resFleet.FltEffDate.DateToString();
                // The expiration date is built from the record's year, month and day parts; a
                // combination that is not a real calendar date makes the DateTime constructor
                // throw ArgumentOutOfRangeException.
                model.FltExpDate = new DateTime((int)resFleet.getFltExpYear(), (int)resFleet.getFltExpMonth(), (int)resFleet.getFltExpDay()).ToString(Constants.DateFormat);
                model.FirstOperationDate = resFleet.FirstOperationDate.DateToString();
                bool _changeVehUsdoTin = false;
                // Only "Y", in any case, sets the flag; null or any other value leaves it false.
                if (resFleet.ChangeVehUsdotTin != null && StringUtil.equalsIgnoreCase(resFleet.ChangeVehUsdotTin, "Y"))
                {
                    _changeVehUsdoTin = true;
                }
                else
                {
                    _changeVehUsdoTin = false;
                }
                model.ChangeVehUsdotTin = _changeVehUsdoTin;
               
                // These flags compare with "Y" case-sensitively, unlike the checks above, so a
                // stored "y" binds as false.
                model.CashOnlyF = (resFleet.CashOnlyF == "Y") ? true : false;
                                
                model.WyIntraStF = (resFleet.WyIntraStF == "Y") ? true : false;
                model.IftaMileageChk = (resFleet.IftaMileageChk == "Y") ? true : false;
                
                model.AuditFlag = (resFleet.AuditFlag == "Y") ? true : false;
                model.SrvcProviderId = resFleet.SrvcProviderId;
                BindCommentGrid(model);

                // Documents linked to this fleet and expiry period are fetched with the "FLT" code
                // and handed to FillDocumentSection for display.
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, (short) 0, webContext.FleetExpCcYy, webContext.FleetExpMm, "FLT");
                FillDocumentSection(mcsDocumentRelIrpDtoList, model);
            }
        }

        #region validateforNonBaseJur
        /// <summary>
        /// Looks only at the first address in the list and returns an empty AppErrors when the list
        /// is null or empty. When that address's JUR is not among Constants.AllowedPhyscialJur, and
        /// no fleet types are listed as allowed for a non-base jurisdiction, ENTCLT219 is added.
        /// When such types are listed and the model's fleet type is not one of them, the result is
        /// IRPACC22 for foreign power, logo and permanent trailer fleets and ENTCLT222 for any
        /// other type.
        /// </summary>
        private AppErrors validateforNonBaseJur(List<AddressDto> addressDtos1, FleetModel model)
        {
            AppErrors _iRPErrors = new AppErrors();
            if (addressDtos1 != null && addressDtos1.Count > 0)
            {
                if(!  StringUtil.equalsIgnoreCaseOr(addressDtos1[0].JUR, Constants.AllowedPhyscialJur) && Constants.NonBaseJurAllwedForIRPFleetTypes.Count() == 0)
                {
                    _iRPErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT219"));
                }
                if (!StringUtil.equalsIgnoreCaseOr(addressDtos1[0].JUR, Constants.AllowedPhyscialJur) && Constants.NonBaseJurAllwedForIRPFleetTypes.Count() > 0)
                {
                    if (!Constants.NonBaseJurAllwedForIRPFleetTypes.Contains(model.FltType))
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(model.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            // Reads the "FLTTYPE" code table and keeps only the allowed fleet
                            // types; their descriptions, joined with commas, fill the ENTCLT222
                            // placeholder.
                            Dictionary<string, string> Ddb = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref);
                            Ddb = Ddb.Where(a => Constants.NonBaseJurAllwedForIRPFleetTypes.Contains(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                            String fleetTyoes = "";
                            List<String> fleetEx = new List<String>();
                            // When the base jurisdiction is "ID", the message lists three fixed
                            // resource labels instead of the code-table descriptions.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                            {
                                fleetEx.Add(AppResources.lblForeignPowerFleet);
                                fleetEx.Add(AppResources.lblLogoFleet);
                                fleetEx.Add(AppResources.lblPermanentTrailer);
                            }
                            else
                            {
                                fleetTyoes = String.Join(",", Ddb.Select(x => x.Value).ToArray());
                            }
                            _iRPErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT222", new string[] { StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? StringUtil.getCommaSeparatedStringFromList(fleetEx) : fleetTyoes }));
                        }
                        else
                        {
                            _iRPErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPACC22));
                        }
                    }
                }
            }
            return _iRPErrors;
        }
        #endregion


        /// <summary>
        /// Adds GEN33 when the expiration date is not the last day of its month, and IRPFLT70 when
        /// the inclusive count of months from the effective date to the expiration date falls
        /// outside 1 to the allowed limit.
        /// </summary>
        private AppErrors validateExpirationDate(FleetModel model)
        {
            AppErrors _iRPErrors = new AppErrors();
            bool isRenewalExist = _iSupplementQueryService.isRenewalExist(webContext.AccountNumber, webContext.FleetNumber);

            bool IsWithExpMth = StringUtil.equalsIgnoreCaseOr(model.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet) ? true : false;

            // The limit starts at 12 months. FltExpMonLogic holds entries separated by '~', each
            // written as "names#months" with names separated by '|'. An entry containing
            // "CMVStaggered" raises the limit to its months plus one, but only in the "RWC"
            // function, for an intrastate fleet with no existing renewal, and not for logo,
            // permanent trailer or rental trailer fleets. A later matching entry overwrites an
            // earlier one; for example "CMVStaggered#14" gives 15.
            int month = 12;
            string[] logicstaggerWithMonths = Constants.IrpSettings.FltExpMonLogic.Split('~');
            for (int i = 0; i < logicstaggerWithMonths.Length; i++)
            {
                string logic = logicstaggerWithMonths[i].Split('#')[0];
                string[] logicStrings = logic.Split('|');
                foreach (string itr in logicStrings)
                {
                    if (StringUtil.equalsIgnoreCase(itr, "CMVStaggered") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && webContext.IsIntrastateFleet && !isRenewalExist)
                    {
                        if (!IsWithExpMth && !StringUtil.equalsIgnoreCase(model.FltType, Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                            month = logicstaggerWithMonths[i].Split('#')[1].ConvertToInt() + 1;
                    }
                }
            }

            DateTime expDate = model.FltExpDate.ConvertToDateTime();
            DateTime effDate = model.FltEffDate.ConvertToDateTime();
            // Both end months count, so an effective date in month 3 of one year and an expiration
            // in month 2 of the next give 1*12 + (2 - 3 + 1) = 12. An expiration date earlier than
            // the effective month gives 0 or less and fails the check below.
            int onlyMonthCountDifference = (expDate.Year - effDate.Year) * 12 + (expDate.Month - effDate.Month + 1);

            // The expiration must fall on the month's last day; for example, day 30 of a 31-day
            // month adds GEN33.
            if (!expDate.Day.Equals(DateTime.DaysInMonth(expDate.Year, expDate.Month)))
            {
                _iRPErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN33", new string[] { AppResources.lblExpirationDate }));
            }

            if (onlyMonthCountDifference > month || onlyMonthCountDifference < 1)
            {
                _iRPErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT70, new string[] { month.ToString() }));
            }
            return _iRPErrors;
        }


        #region validateAddresses
        /// <summary>
        /// Validates the submitted addresses against the postal lookup and skips revalidation for
        /// addresses that are unchanged since the last post and already marked "V" or "O". Along
        /// the way it updates the hidden validation flags, the mailing and shipping override flags
        /// and the address snapshot. For internal users ("E") every error is downgraded to a
        /// warning before it is returned.
        /// </summary>
        private AppErrors validateAddresses(List<AddressDto> addressDtos, FleetModel model)
        {
            AppErrors _iRPErrors = new AppErrors();
            List<AddressDto> prevAddressDtos = new List<AddressDto>();
            string aD = "";
            string hdnAddressString = "";
            string addressType = "";
            // Without a snapshot, blank P, M and S entries are used. A blank entry matches only a
            // blank address, and even then the hidden flag must already be "V" or "O", so a first
            // post validates every address.
            if (model.HdnAddressString != null && model.HdnAddressString != "")
            {
                hdnAddressString = model.HdnAddressString;
                prevAddressDtos = extractPreviousAddressDtos(hdnAddressString);
            }
            else
            {
                AddressDto prevPAddresDto = new AddressDto();
                SetBlankAddressDto(prevPAddresDto, "P");
                prevAddressDtos.Add(prevPAddresDto);
                AddressDto prevMAddresDto = new AddressDto();
                SetBlankAddressDto(prevMAddresDto, "M");
                prevAddressDtos.Add(prevMAddresDto);
                AddressDto prevSAddresDto = new AddressDto();
                SetBlankAddressDto(prevSAddresDto, "S");
                prevAddressDtos.Add(prevSAddresDto);
            }
            List<AppErrors> pcLookupErrors = new List<AppErrors>();
            UICInput uicInput = null;
            UICOutput uicOutPut = null;

            // The request carries pcLookupErrors, and after execute the code reads entry i of that
            // list as the lookup result for address i.
            ValidateAddressPCLookupRequest validateAddressPCLookupRequest = new ValidateAddressPCLookupRequest() { addressDtos = addressDtos, pcLookupErrors = pcLookupErrors };
            uicInput = new UICInput() { ParameterDto = validateAddressPCLookupRequest, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "ValidateAddressPCLookup" };
            uicOutPut = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (uicOutPut != null)
            {
                // Service-level errors or messages from the connector are copied as a whole,
                // separately from the per-address results.
                if (Constants.AppUtil.extractErrors(uicOutPut.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutPut.AppErrors) != null)
                {
                    _iRPErrors.addAppErrors(uicOutPut.AppErrors);
                }
            }
            // Per-address handling runs only when there is exactly one lookup result per address.
            // Otherwise only the first lookup result, if any, is reported, and the hidden flags
            // and snapshot are left unchanged.
            if (pcLookupErrors.Count().Equals(addressDtos.Count))
            {
                if (addressDtos.Count > 0)
                {
                    for (int i = 0; i < addressDtos.Count; i++)
                    {
                        AddressDto prevAddDto = null;
                        // The previous snapshot entry is the first one with the same type
                        // indicator; when none exists, prevAddDto stays null and the address is
                        // treated as changed.
                        for (int n = 0; n < prevAddressDtos.Count; n++)
                        {
                            if (addressDtos[i].TypeInd == prevAddressDtos[n].TypeInd)
                            {
                                prevAddDto = prevAddressDtos[n];
                                break;
                            }
                        }

                        switch (addressDtos[i].TypeInd)
                        {
                            case "P":
                                addressType = AppResources.lblPhysicalAddress;
                                break;
                            case "M":
                                addressType = AppResources.lblMailingAddress;
                                break;
                            case "S":
                                addressType = AppResources.lblShippingAdd;
                                break;
                        }

                        // Null fields become "" so the trimmed comparisons below and the snapshot
                        // string never work on null values.
                        addressDtos[i].Line1 = addressDtos[i].Line1 == null ? "" : addressDtos[i].Line1;
                        addressDtos[i].Line2 = addressDtos[i].Line2 == null ? "" : addressDtos[i].Line2;
                        addressDtos[i].JUR = addressDtos[i].JUR == null ? "" : addressDtos[i].JUR;
                        addressDtos[i].ZIP = addressDtos[i].ZIP == null ? "" : addressDtos[i].ZIP;
                        addressDtos[i].CityDesc = addressDtos[i].CityDesc == null ? "" : addressDtos[i].CityDesc;
                        addressDtos[i].Country = addressDtos[i].Country == null ? "" : addressDtos[i].Country;
                        addressDtos[i].CountyCode = addressDtos[i].CountyCode == null ? "" : addressDtos[i].CountyCode;

                        // An address is skipped only when a previous entry exists and Line1,
                        // Line2, JUR, ZIP, CityDesc, Country and CountyCode all match
                        // case-sensitively after trimming, and its type's hidden flag is already
                        // "V" or "O" in any case. Any other address is treated as changed and
                        // judged from its lookup result.
                        if (!(prevAddDto != null && addressDtos[i].Line1.Trim().Equals(prevAddDto.Line1.Trim())
                            && addressDtos[i].Line2.Trim().Equals(prevAddDto.Line2.Trim())
                            && addressDtos[i].JUR.Trim().Equals(prevAddDto.JUR.Trim()) && addressDtos[i].ZIP.Trim().Equals(prevAddDto.ZIP.Trim())
                            && addressDtos[i].CityDesc.Trim().Equals(prevAddDto.CityDesc.Trim())
                            && addressDtos[i].Country.Trim().Equals(prevAddDto.Country.Trim()) && addressDtos[i].CountyCode.Trim().Equals(prevAddDto.CountyCode.Trim())
                            && (addressDtos[i].TypeInd != "P" || StringUtil.equalsIgnoreCaseOr(model.HdnPhyAddValidate, "V", "O"))
                            && (addressDtos[i].TypeInd != "M" || StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, "V", "O"))
                            && (addressDtos[i].TypeInd != "S" || StringUtil.equalsIgnoreCaseOr(model.HdnShpAddValidate, "V", "O"))))
                        {
                            bool _isError = true;
                            AppErrors appErs = new AppErrors();
                            appErs = pcLookupErrors[i];
                            // A lookup result with no errors marks the address "V", except in the
                            // "CFF" function where the flags are left alone. Any entries in that
                            // result are still added as warnings tagged with the address type
                            // label.
                            if (Constants.AppUtil.extractErrors(appErs) == null)
                            {
                                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CFF"))
                                {
                                    if (addressDtos[i].TypeInd == "P")
                                    {
                                        model.HdnPhyAddValidate = "V";
                                    }
                                    if (addressDtos[i].TypeInd == "M")
                                    {
                                        model.HdnMailAddValidate = "V";
                                    }

                                    if (addressDtos[i].TypeInd == "S")
                                    {
                                        model.HdnShpAddValidate = "V";
                                    }
                                }
                                if (appErs.getIrpError() != null)
                                {
                                    foreach (AppError r in appErs.getIrpError())
                                    {
                                        _iRPErrors.addAppError(new AppError(r.getMessage() + " [" + addressType + "]", false));
                                    }
                                }
                            }
                            else
                            {
                                // Lookup errors are reported with the address type label in
                                // brackets after the message, and the type's hidden flag is set to
                                // "E".
                                foreach (AppError r in appErs.getIrpError())
                                {
                                    _iRPErrors.addAppError(r.getMessage() + " [" + addressType + "]");
                                }
                                if (!_isError)
                                {
                                    SetValueToHiddenFields(addressDtos[i].TypeInd, "N", new string[] { "V", "N", " " }, model);
                                }
                                else
                                {
                                    SetValueToHiddenFields(addressDtos[i].TypeInd, "E", new string[] { "V", "N", " " }, model);
                                }
                            }
                        }
                        else
                        {
                            #region
                            // An unchanged address whose flag is "O" produces a warning that it
                            // was overridden. For the mailing address,
                            // Addressess[1].addressOverridenFlag also records "Y" or "N" to match.
                            if (StringUtil.equalsIgnoreCase(addressDtos[i].TypeInd, "P"))
                            {
                                if (model.HdnPhyAddValidate == "O")
                                {
                                    _iRPErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR74), false));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(addressDtos[i].TypeInd, "M"))
                            {
                                if (model.HdnMailAddValidate == "O")
                                {
                                    _iRPErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR78), false));
                                    model.Addressess[1].addressOverridenFlag = "Y";
                                }
                                else
                                {
                                    model.Addressess[1].addressOverridenFlag = "N";
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(addressDtos[i].TypeInd, "S"))
                            {
                                if (model.HdnShpAddValidate == "O")
                                {
                                    _iRPErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR82), false));
                                }
                            }
                            #endregion
                        }
                        // The snapshot is rebuilt from every address handled in this pass, in list
                        // order, and replaces HdnAddressString. The next post is compared against
                        // these values.
                        aD = aD + getAddressStringFromDto(addressDtos[i]);
                        model.HdnAddressString = aD;
                    }
                }
            }
            else
            {
                if (pcLookupErrors.Count > 0)
                {
                    _iRPErrors.addAppErrors(pcLookupErrors[0]);
                }
            }
            // Addressess[1] is read without a count check, so the model must hold at least two
            // addresses; a blank override flag defaults to "N", and Addressess[2] gets the same
            // default only when it exists.
            if (StringUtil.isBlank(model.Addressess[1].addressOverridenFlag))
            {
                model.Addressess[1].addressOverridenFlag = "N";
            }
            if ((model.Addressess.Count > 2) &&
                StringUtil.isBlank(model.Addressess[2].addressOverridenFlag))
            {
                model.Addressess[2].addressOverridenFlag = "N";
            }
            // Internal users ("E") get every collected error downgraded to a warning, including
            // errors copied from the connector.
            if (StringUtil.equalsIgnoreCase(webContext.UserType, "E"))
            {
                //convert errors to warning in csr site if any overriden error has occurred 
                if (_iRPErrors.IrpError != null)
                {
                    foreach (var kvp in _iRPErrors.IrpError)
                    {
                        if (kvp.IsError) kvp.IsError = false;
                    }
                }

            }
            return _iRPErrors;
        }
        #endregion

        /// <summary>
        /// Builds a placeholder snapshot entry of the given type with every text field set to "",
        /// so comparisons against it never meet null.
        /// </summary>
        private void SetBlankAddressDto(AddressDto prevPAddresDto, string addressType)
        {
            prevPAddresDto.TypeInd = addressType;
            prevPAddresDto.Line1 = "";
            prevPAddresDto.Line2 = "";
            prevPAddresDto.JUR = "";
            prevPAddresDto.ZIP = "";
            prevPAddresDto.CityDesc = "";
            prevPAddresDto.Country = "";
            prevPAddresDto.CountyDesc = "";
            prevPAddresDto.CountyCode = "";
        }



        #region extractPreviousAddressDtos
        /// <summary>
        /// Parses the snapshot written by getAddressStringFromDto. It splits the string into lines
        /// on '\n' and each line into fields on Constants.CmndStrSep2, in the order type, Line1,
        /// Line2, JUR, ZIP, CityDesc, Country, CountyCode. Empty lines, such as the one after the
        /// final newline, and lines whose type is not P, M or S are skipped.
        /// </summary>
        private List<AddressDto> extractPreviousAddressDtos(String preAddressString)
        {
            List<AddressDto> addresses = new List<AddressDto>();
            string[] lines = preAddressString.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] != null && lines[i].Length > 0)
                {
                    string[] addressLine = lines[i].Split(Constants.CmndStrSep2); //This is how the string is appended ..
                    AddressDto addressDto = null;
                    if (StringUtil.equalsIgnoreCase(addressLine[0], "P"))
                    {
                        addressDto = new AddressDto();
                        addressDto.TypeInd = "P";
                        addressDto.Line1 = addressLine[1];
                        addressDto.Line2 = addressLine[2];
                        addressDto.JUR = addressLine[3];
                        addressDto.ZIP = addressLine[4];
                        addressDto.CityDesc = addressLine[5];
                        addressDto.Country = addressLine[6];
                        addressDto.CountyCode = addressLine[7];
                        addresses.Add(addressDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(addressLine[0], "M") || StringUtil.equalsIgnoreCase(addressLine[0], "S"))
                    {
                        addressDto = new AddressDto();
                        addressDto.TypeInd = addressLine[0];
                        addressDto.Line1 = addressLine[1];
                        addressDto.Line2 = addressLine[2];
                        addressDto.JUR = addressLine[3];
                        addressDto.ZIP = addressLine[4];
                        addressDto.CityDesc = addressLine[5];
                        addressDto.Country = addressLine[6];
                        addressDto.CountyCode = "";
                        addresses.Add(addressDto);
                    }
                }
            }
            return addresses;
        }
        #endregion

        #region SetValueToHiddenFields
        /// <summary>
        /// Sets the hidden flag for address type P, M or S and leaves any other type unchanged. "O"
        /// is stored only when previousStatus matches "E" by equalsIgnoreCaseOr, and "E" or "N" is
        /// stored when previousStatus matches "V", " " or "N". Any other status is ignored.
        /// previousStatus is the list passed by the caller and is never compared with the model's
        /// current flag; the call in this file passes "V", "N" and " " with "E", so the flag is
        /// set.
        /// </summary>
        private void SetValueToHiddenFields(string addressType, string StatusString, string[] previousStatus, FleetModel model)
        {
            if (StringUtil.equalsIgnoreCase(addressType, "P"))
            {
                if (StringUtil.equalsIgnoreCaseOr("E", previousStatus) && StatusString == "O")
                {
                    model.HdnPhyAddValidate = StatusString;
                }
                else if ((StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))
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
                else if ((StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))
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
                else if ((StringUtil.equalsIgnoreCaseOr("V", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N"))
                    || (StringUtil.equalsIgnoreCaseOr("N", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, "E", "N")))
                {
                    model.HdnShpAddValidate = StatusString;
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes one snapshot line with eight fields joined by Constants.CmndStrSep2 and ending in
        /// '\n'. A null field concatenates as an empty string, and the field order must match the
        /// indexes read by extractPreviousAddressDtos.
        /// </summary>
        private string getAddressStringFromDto(AddressDto addressDto)
        {
            string adString = addressDto.TypeInd + Constants.CmndStrSep2
                + addressDto.Line1 + Constants.CmndStrSep2
                + addressDto.Line2 + Constants.CmndStrSep2
                + addressDto.JUR + Constants.CmndStrSep2
                + addressDto.ZIP + Constants.CmndStrSep2
                + addressDto.CityDesc + Constants.CmndStrSep2
                + addressDto.Country + Constants.CmndStrSep2
                + addressDto.CountyCode + "\n";
            return adString;
        }
    }
}
