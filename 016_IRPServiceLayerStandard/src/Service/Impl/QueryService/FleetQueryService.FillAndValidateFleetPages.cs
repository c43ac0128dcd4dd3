/*
 * Turns a fleet entry screen model and the session into the records the data layer stores, checks
 * the fleet search and inquiry pages, and passes report queries straight to the fleet data access
 * object. FillFromMainPnl builds the fleet record, starting from the stored fleet where the
 * session allows it. FillAddressFrmMainPnl builds the physical, mailing and shipping address
 * records and uses the county lookup for county codes. validateFleet runs both builders and passes
 * their output to validate. The search validators only read their input and return the errors they
 * collect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        #region FleetDao.cs
        /// <summary>
        /// Builds a FleetDto from the screen model, choosing values from the session where the
        /// model has none. Any exception is logged, then wrapped with its message and rethrown, so
        /// callers get either a fully mapped record or an exception.
        /// </summary>
        public FleetDto FillFromMainPnl(FleetModelVo fleetModel, SessionContext irpSessionContext)
        {
            FleetDto fleetDTO = new FleetDto();
            try
            {
                // The stored fleet is loaded as the starting record for async sessions and for any
                // function other than AAC or AFL. For AAC and AFL the new, empty DTO made above is
                // kept. Columns that are not set below keep their stored values only when the
                // stored record is loaded here.
                if (irpSessionContext.IsAync || !StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "AAC", "AFL"))
                {                    
                    FleetDto[] FleetDTOs = _fleetDao.fetchFleetOptional(Convert.ToInt32(irpSessionContext.AccountNumber), irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm);
                    // If the lookup returns null or an empty array, the empty DTO made above stays
                    // in use. Only the first match is used.
                    if (FleetDTOs != null && FleetDTOs.Length > 0)
                    {
                        fleetDTO = FleetDTOs[0];

                    }
                }                    

                     // Protects the assignments below if the first array element was null.
                     if (fleetDTO == null)
                    {
                        fleetDTO = new FleetDto();
                    }

                fleetDTO.setAccountNbr(Convert.ToInt32(fleetModel.AccountNo));
                fleetDTO.setFleetNbr(Convert.ToInt16(fleetModel.FleetNbr));
                // An empty expiry date becomes DateTime.MinValue, so year, month and day are
                // stored as 1, 1 and 1, not left unset.
                DateTime tempFltExpDate = fleetModel.FltExpDate.ToString() == string.Empty ? DateTime.MinValue : StringUtil.ConvertToDateTime(fleetModel.FltExpDate);
                fleetDTO.setFltExpYear((short)tempFltExpDate.Year);
                fleetDTO.setFltExpMonth((short)tempFltExpDate.Month);
                fleetDTO.setFltExpDay((short)tempFltExpDate.Day);
                // The status effective date is set to the current time on every call, even when
                // the status has not changed.
                fleetDTO.setFltStEffDate(DateTime.Now);
                fleetDTO.setFltStatus(fleetModel.FltStatus);
                fleetDTO.setDba(fleetModel.DBA);
                fleetDTO.FlFleetRin = fleetModel.FlFleetRin;
                // Re-defaulting CredLangPref in case fleet does not exist
                fleetDTO.CredLangPref = fleetModel.CredLangPref == null ? irpSessionContext.UserLanguagePref : fleetModel.CredLangPref;
                fleetDTO.setContactPerson(fleetModel.ContactName);
                // Missing email, extension, fax and cell values are stored as a single space, not
                // null.
                fleetDTO.setEmailId(fleetModel.Email == null ? " " : fleetModel.Email);
                // Dashes are removed, so "555-123-4567" is stored as "5551234567". Unlike the fax
                // and cell fields, there is no null guard here, so a null phone number ends in the
                // catch block.
                fleetDTO.setPhNbr(fleetModel.PhoneNumber.Replace("-", ""));
                fleetDTO.setExtension(fleetModel.ExtensionNumber == null ? " " : fleetModel.ExtensionNumber);
                fleetDTO.setFaxNbr(fleetModel.FaxNo == null ? " " : fleetModel.FaxNo.Replace("-", ""));
                fleetDTO.FlCellNbr = fleetModel.FlCellNbr == null ? " " : fleetModel.FlCellNbr.Replace("-", "");
                fleetDTO.FlCvor = Convert.ToInt32(fleetModel.FlCvor);
                fleetDTO.setUsdotNbr(Convert.ToInt32(fleetModel.UsdotNbr));
                // Trimming matters because the trailer comparison further down compares FltType
                // with the trimmed value.
                fleetDTO.setFltType(fleetModel.FltType.Trim());
                fleetDTO.setCommodityClass(fleetModel.CommodityClass);
                fleetDTO.SrvcLocation = fleetModel.SrvcLocation;
                
                fleetDTO.setIftaMileage(fleetModel.IftaMileageChk ? "Y" : "N");
                fleetDTO.setFltEffDate(StringUtil.ConvertToDateTime(fleetModel.FltEffDate));
                // A null or empty first operation date becomes DateTime.MinValue.
                DateTime tempFirstOperationDate = (fleetModel.FirstOperationDate != null && !(fleetModel.FirstOperationDate == string.Empty)) ? StringUtil.ConvertToDateTime(fleetModel.FirstOperationDate) : DateTime.MinValue;
                fleetDTO.setFirstOperationDate(tempFirstOperationDate);
                fleetDTO.setWyIntraStF(fleetModel.WyIntraStF ? "Y" : "N");
                fleetDTO.InsuranceComName = fleetModel.InsuranceCompany;
                fleetDTO.InsurancePolicyNo = fleetModel.PolicyNbr;
                fleetDTO.InsExpDt = StringUtil.ConvertToDateTime(fleetModel.InsuranceExpiryDate);
                // The insurance effective date is always the moment of mapping, not a value from
                // the model.
                fleetDTO.InsuranceEffDt = StringUtil.ConvertToDateTime(DateTime.Now);
                fleetDTO.setChangeVehInsComp(fleetModel.ChangeVehInsCom ? "Y" : "N");

                fleetDTO.IftaNoAcctF = fleetModel.IftaNoAcctF ? "Y" : "N";
                // When the no-account flag is set, any account number typed into the model is
                // dropped and an empty string is stored.
                fleetDTO.IftaAcctNbr = !fleetModel.IftaNoAcctF ? fleetModel.IftaAcctNbr : string.Empty;
                fleetDTO.CourierAcctNbr = fleetModel.CourierAcctNbr ?? string.Empty;
                fleetDTO.CourierN = fleetModel.CourierN ?? string.Empty;
                fleetDTO.OfficeId = irpSessionContext.OfficeId;
                fleetDTO.setLastUpdTs(DateTime.Now);
                // The reporting services values come from a nested object on the model. If that
                // object is null, this line throws and the catch block wraps the exception.
                fleetDTO.setSrvcProviderId(StringUtil.ConvertToInt(fleetModel.reportingServices.ServiceProviderID));
                fleetDTO.PowerOfAttorney = fleetModel.reportingServices.checkedPwrattoony ? "Y" : "N";
                fleetDTO.PoaEffDt = StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttEffDate);
                fleetDTO.PoaExpDt = StringUtil.ConvertToDateTime(fleetModel.reportingServices.PowerOfAttExpDate);
                // in front end incase of national FEIN is passed
                // incase of Local TIN then hard coding to F
                fleetDTO.TinNbr = Convert.ToInt32(fleetModel.BN);
                fleetDTO.TinType = "F";
                fleetDTO.setMobileIND(fleetModel.MobileIND ? "Y" : "N");

                // The UCR indicator is copied only for AAC, AFL and RWC. For other functions it
                // keeps whatever the starting record held.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "AAC",
                        "AFL", "RWC"))
                {
                 fleetDTO.UCRInd = fleetModel.UCRInd;
                }
                // The audit flag is copied only for update_fleet, AAC and AFL. The last audit date
                // below is set for every function.
                if(StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),"update_fleet","AAC", "AFL"))
                 fleetDTO.AuditFlag = fleetModel.AuditFlag ? "Y" : "N";
                fleetDTO.setLastAuditDate(StringUtil.ConvertToDateTime(fleetModel.LastAuditDate));
                // Only trailer fleets carry a vehicle count. Every other fleet type stores 0,
                // whatever the model holds.
                fleetDTO.VehicleCount = StringUtil.equalsIgnoreCase(fleetDTO.FltType, Constants.FleetTypes.Trailer) ? StringUtil.ConvertToInt(fleetModel.NumberOfVehicle) : 0;
                fleetDTO.setRegistrationName(fleetModel.RegistrantName);
                // Each comma-separated part of the registrant name goes through
                // Acronym.getAcronymOf and the results are joined with commas. If the joined text
                // is longer than 30 characters, only its first 30 are kept; a 42-character result
                // is stored as its first 30. A blank name leaves RegAcronym as it was on the
                // starting record.
                if (StringUtil.trimToEmpty(fleetModel.RegistrantName) != "")
                {
                    string[] registrationNames = fleetModel.RegistrantName.Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray();
                    string registrationNameStr = StringUtil.join(registrationNames, ',');
                    if (registrationNameStr.Length > 30)
                        fleetDTO.RegAcronym = registrationNameStr.Substring(0, 30);
                    else
                        fleetDTO.RegAcronym = registrationNameStr;
                }
                // Same acronym process as for the registrant name, applied to the DBA value and
                // capped at 30 characters.
                if (StringUtil.trimToEmpty(fleetModel.DBA) != "")
                {
                    string[] DBA = fleetModel.DBA.Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray();
                    string DBAStr = StringUtil.join(DBA, ',');
                    if (DBAStr.Length > 30)
                        fleetDTO.DbaAcronym = DBAStr.Substring(0, 30);
                    else
                        fleetDTO.DbaAcronym = DBAStr;
                }
                fleetDTO.AbrInd = string.Empty;

                fleetDTO.CashOnlyF = fleetModel.CashOnlyF ? "Y" : "N";
                // The CMV fleet type depends only on the session's intrastate flag, not on the
                // model. validateFleet later copies this value back onto the model.
                if (irpSessionContext.IsIntrastateFleet)
                {
                    fleetDTO.CMVFleetType = Constants.CMV_FLEET_TYPES.INTRASTATE;
                }
                else
                {
                    fleetDTO.CMVFleetType = Constants.CMV_FLEET_TYPES.IRP;
                }

                fleetDTO.setChangeVehUsdotTin(fleetModel.ChangeVehUsdotTin ? "Y" : "N");

                fleetDTO.setEFillerF(fleetModel.EFiller ? "Y" : "N");
                fleetDTO.SalesTaxExemptF = fleetModel.SalesTaxExemptF ? "Y" : "N";
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception occured in FleetQueryService.FillFromMainPnl()-" + ex);
                throw new Exception("Exception @ FleetQueryService.FillFromMainPnl() @ " + ex.Message, ex);
            }
            return fleetDTO;
        }

        /// <summary>
        /// Returns a list with three entries in a fixed order: physical, mailing, shipping. Any of
        /// the three can be null when the model has no usable address of that type. If the model
        /// holds several addresses of one type, the last one wins, because each matching address
        /// replaces the earlier record.
        /// </summary>
        public List<AddressDto> FillAddressFrmMainPnl(FleetModelVo fleetmodel, string officeId)
        {
            List<AddressDto> addressDtos = new List<AddressDto>();
            AddressDto physAddressDTO = null;
            AddressDto mailAddressDTO = null;
            AddressDto shippingAddressDto = null;
            try
            {
                // A null Addressess collection throws here, and the catch block wraps the
                // exception.
                foreach (AddressVo addressVm in fleetmodel.Addressess)
                {
                    // The type comparison is case-sensitive. Only "P" and "S" are checked, and
                    // every other value, including lowercase ones, is treated as the mailing
                    // address.
                    if (addressVm.AddressType.Equals("P"))
                    {
                        // mapping machine generate fields
                        physAddressDTO = new AddressDto();
                        physAddressDTO.Line1 = addressVm.AddrLine1;
                        physAddressDTO.Line2 = addressVm.AddrLine2 == null ? " " : addressVm.AddrLine2;
                        physAddressDTO.JUR = addressVm.Jur;
                        physAddressDTO.IsNonDeliverableAddr = addressVm.IsNonDeliverableAddr ? "Y" : "N";
                        string jur = addressVm.Jur;
                        // The country code is derived from the jurisdiction, not taken from the
                        // model.
                        physAddressDTO.Country = Constants.AppUtil.getCountryCode(jur);
                        // For the base jurisdiction, a blank county is changed to an empty string
                        // on the input model itself before the lookup, so callers see this change.
                        // Other jurisdictions pass the county to the lookup unchanged, including
                        // null.
                        if (StringUtil.equalsIgnoreCase(jur, Constants.UtilSettings.BaseJuris))
                        {
                            physAddressDTO.CountyDesc = addressVm.County != null
                                ? addressVm.County
                                : String.Empty;
                            if (StringUtil.isBlank(addressVm.County))
                            {
                                addressVm.County = string.Empty;
                            }
                            int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                            // A lookup result of 0 is stored as an empty code, not "0".
                            physAddressDTO.CountyCode = countyCode.Equals(0)
                                ? ""
                                : countyCode.ToString();
                        }
                        else
                        {
                            physAddressDTO.CountyDesc = addressVm.County != null
                                ? addressVm.County
                                : String.Empty;

                            int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                            physAddressDTO.CountyCode = countyCode.Equals(0)
                                ? ""
                                : countyCode.ToString();
                        }

                        physAddressDTO.CityDesc = addressVm.City;
                        physAddressDTO.ZIP = addressVm.Zip;
                        physAddressDTO.CityCd = string.Empty;
                        physAddressDTO.OfficeId = officeId;
                        // The validation indicator comes from a hidden field on the fleet model,
                        // not from the address. When that field is null, a single space is stored.
                        physAddressDTO.ValidAddressInd = fleetmodel.HdnPhyAddValidate == null ? " " : fleetmodel.HdnPhyAddValidate;
                        physAddressDTO.TypeInd = Constants.AddressTypeCode.PHYSICAL_ADDRESS;
                    }

                    else if (addressVm.AddressType.Equals("S"))
                    {
                       
                            // A shipping address with no first line is skipped. The shipping
                            // variable then keeps any earlier shipping record, or null.
                            if (addressVm.AddrLine1 != null)
                            {
                                shippingAddressDto = new AddressDto();
                                shippingAddressDto.Line1 = addressVm.AddrLine1;
                                shippingAddressDto.Line2 = addressVm.AddrLine2 == null ? " " : addressVm.AddrLine2;
                                shippingAddressDto.JUR = addressVm.Jur;
                                string jur = addressVm.Jur;
                                shippingAddressDto.Country = Constants.AppUtil.getCountryCode(jur);
                                if (StringUtil.equalsIgnoreCase(jur, Constants.UtilSettings.BaseJuris))
                                {
                                    shippingAddressDto.CountyDesc = addressVm.County != null
                                        ? addressVm.County
                                        : String.Empty;
                                    if (StringUtil.isBlank(addressVm.County))
                                    {
                                        addressVm.County = string.Empty;
                                    }
                                    int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                                    shippingAddressDto.CountyCode = countyCode.Equals(0)
                                        ? ""
                                        : countyCode.ToString();
                                }
                                else
                                {
                                    shippingAddressDto.CountyDesc = addressVm.County != null
                                        ? addressVm.County
                                        : String.Empty;

                                    int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                                    shippingAddressDto.CountyCode = countyCode.Equals(0)
                                        ? ""
                                        : countyCode.ToString();
                                }

                                shippingAddressDto.CityDesc = addressVm.City;
                                shippingAddressDto.ZIP = addressVm.Zip;
                                shippingAddressDto.CityCd = string.Empty;
                                shippingAddressDto.OfficeId = officeId;
                                // This value depends on the address's override flag. If the flag
                                // is null, a space is stored; otherwise the model's
                                // HdnOMMailAddValidate value is stored.
                                shippingAddressDto.ValidAddressInd = addressVm.addressOverridenFlag == null ? " " : fleetmodel.HdnOMMailAddValidate;
                                shippingAddressDto.TypeInd = Constants.AddressTypeCode.SHIPPING_ADDRESS;
                            }
                        
                    }

                    else
                    {
                        // The mailing record is created first and then set back to null when there
                        // is no first line. Unlike the shipping branch, a later mailing entry
                        // without a first line therefore clears any earlier mailing record.
                        mailAddressDTO = new AddressDto();
                        if (addressVm.AddrLine1 != null)
                        {
                            mailAddressDTO.Line1 = addressVm.AddrLine1;
                            mailAddressDTO.Line2 = addressVm.AddrLine2 == null ? " " : addressVm.AddrLine2;
                            mailAddressDTO.JUR = addressVm.Jur;
                            mailAddressDTO.IsNonDeliverableAddr = addressVm.IsNonDeliverableAddr ? "Y" : "N";
                            string jur = addressVm.Jur;
                            mailAddressDTO.Country = Constants.AppUtil.getCountryCode(jur);
                            if (StringUtil.equalsIgnoreCase(jur, Constants.UtilSettings.BaseJuris))
                            {
                                mailAddressDTO.CountyDesc = addressVm.County != null
                                    ? addressVm.County
                                    : String.Empty;
                                if (StringUtil.isBlank(addressVm.County))
                                {
                                    addressVm.County = string.Empty;
                                }
                                int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                                mailAddressDTO.CountyCode = countyCode.Equals(0)
                                    ? ""
                                    : countyCode.ToString();
                            }
                            else
                            {
                                mailAddressDTO.CountyDesc = addressVm.County != null
                                    ? addressVm.County
                                    : String.Empty;

                                int countyCode = _cdCountyDao.getCntyCdByCntyName(addressVm.County);
                                mailAddressDTO.CountyCode = countyCode.Equals(0)
                                    ? ""
                                    : countyCode.ToString();
                            }

                            mailAddressDTO.CityDesc = addressVm.City;
                            mailAddressDTO.ZIP = addressVm.Zip;
                            mailAddressDTO.CityCd = string.Empty;
                            mailAddressDTO.OfficeId = officeId;
                            // The mailing validation indicator comes from the model's hidden mail
                            // field, with a space when that field is null.
                            mailAddressDTO.ValidAddressInd = fleetmodel.HdnMailAddValidate == null ? " " : fleetmodel.HdnMailAddValidate;
                            mailAddressDTO.TypeInd = Constants.AddressTypeCode.MAILING_ADDRESS;
                        }
                        else
                            mailAddressDTO = null;
                    }
                }
                // The list is built after the loop so the position of each type never depends on
                // the order in which addresses appear in the model.
                addressDtos.Add(physAddressDTO);
                addressDtos.Add(mailAddressDTO);
                addressDtos.Add(shippingAddressDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception occured in FleetQueryService.FillAddressFrmMainPnl()-" + ex);
                throw new Exception("Exception @ FleetQueryService.FillAddressFrmMainPnl() @ " + ex.Message, ex);
            }
            return addressDtos;
        }
        #endregion FleetDao.cs

        /// <summary>
        /// Checks the update fleet search page and returns the collected errors, or an empty
        /// AppErrors when none apply. Range checks run only when at least one search field is
        /// filled in.
        /// </summary>
        public AppErrors validateUpdateFleetPage(UpdateFleetSearchVo updateFleetSearchVM)
        {
            var appErrors = new AppErrors();
            // 1. All search fields blank.
            if (updateFleetSearchVM.AccountNO == null &&
                updateFleetSearchVM.FleetNo == null &&
                updateFleetSearchVM.FleetExpiryYear == null &&
                updateFleetSearchVM.USDot == null &&
                updateFleetSearchVM.Tin == null &&
                updateFleetSearchVM.LegalName == null &&
                updateFleetSearchVM.DBAName == null &&
                updateFleetSearchVM.FirstName == null &&
                updateFleetSearchVM.LastName == null)
            {
                // One message covers the all-fields-empty case, and no range checks follow it.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                // 4. Account No Range
                if (updateFleetSearchVM.AccountNO != null)
                {
                    // Only a zero account number is flagged. The message cites 1 to 999999999 as
                    // the allowed range.
                    if (updateFleetSearchVM.AccountNO == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, AppResources.lblAccountNo, "1", "999999999"));
                    }
                }

                // 5. Fleet No Range
                if (updateFleetSearchVM.FleetNo != null)
                {
                    // A non-numeric fleet number gets GEN1007. A numeric one outside 1 to 999 gets
                    // GEN1080; for example, "1000" passes the numeric test and then fails the
                    // range test.
                    if (!StringUtil.isNumeric(updateFleetSearchVM.FleetNo.ToString()))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1007));
                    }
                    else if (!long.TryParse(updateFleetSearchVM.FleetNo.ToString(), out long fleetNo) || fleetNo < 1 ||
                        fleetNo > 999)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1080));
                    }
                }

                // 6. Fleet Expiry Year Range
                if (updateFleetSearchVM.FleetExpiryYear != null)
                {
                    // Year checking is handed to ValidateYear, and every error it returns is
                    // added.
                    appErrors.addAppErrors(Constants.AppUtil.ValidateYear(updateFleetSearchVM.FleetExpiryYear.ToString()));
                }

                // 7. USDOT No Range
                if (updateFleetSearchVM.USDot != null)
                {
                    // A non-numeric USDOT value adds no error at this step. Only numeric values
                    // outside 1 to 999999999 are reported.
                    if (StringUtil.isNumeric(updateFleetSearchVM.USDot.ToString()))
                    {
                        var USDot = StringUtil.ConvertToInt(updateFleetSearchVM.USDot.ToString());
                        if (USDot < 1 || USDot > 999999999)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1077));
                        }
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Checks the fleet inquiry page. At least one of the listed fields must be filled in, and
        /// then each filled-in field is range-checked on its own, so several errors can be returned
        /// together.
        /// </summary>
        public AppErrors ValidateFleetInquiryPage(FleetModelVo FleetModelVo)
        {
            var appErrors = new AppErrors();
            // 1. All search fields blank.
            if (FleetModelVo.AccountNo == null
                && FleetModelVo.TinNbr == null
                && FleetModelVo.UsdotNbr == null
                && FleetModelVo.FlCvor == null
                && StringUtil.isEmptyTrim(FleetModelVo.RegistrantName)
                && StringUtil.isEmptyTrim(FleetModelVo.DBA)
                && FleetModelVo.FleetNbr == null
                && FleetModelVo.FltExpYear == null
                && StringUtil.isBlank(FleetModelVo.FirstName)
                && StringUtil.isBlank(FleetModelVo.LastName))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                // Account No Range
                if (FleetModelVo.AccountNo != null)
                {
                    if (FleetModelVo.AccountNo == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, AppResources.lblAccountNo, "1", "999999999"));
                    }
                }

                // 5. Fleet No Range
                if (FleetModelVo.FleetNbr != null)
                {
                    // Only a fleet number that converts to 0 is flagged. How non-numeric text
                    // converts depends on StringUtil.ConvertToInt.
                    if (StringUtil.ConvertToInt(FleetModelVo.FleetNbr) == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, AppResources.lblFleetNo, "1", "999"));
                    }
                }
                // Parent RIN Range
                if (FleetModelVo.FlCvor != null)
                {
                    // The Parent RIN label is used for FlCvor. Only a value that converts to 0 is
                    // reported.
                    if ( (StringUtil.ConvertToInt(FleetModelVo.FlCvor) == 0))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, AppResources.lblParentRin, "1", "999999999"));
                    }
                }

                // Fleet Expiry Year Range
                if (FleetModelVo.FltExpYear != null)
                {
                    // Years from 1900 to 2100 pass, and 1899 or 2101 fail. The message takes its
                    // bounds from MinYear and MaxYear, not from these literals.
                    if (((Int32?)FleetModelVo.FltExpYear) > 2100 || ((Int32?)FleetModelVo.FltExpYear) < 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblFleetExpirationYear,
                            Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear));
                    }
                }

                // 7. USDOT No Range
                if (StringUtil.isNotBlank(FleetModelVo.UsdotNbr))
                {
                    // "abc", "0" and "-5" each produce the error. Blank input skips the check.
                    if (!int.TryParse(FleetModelVo.UsdotNbr, out int usdotNbr) || !(usdotNbr > 0))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, AppResources.lblUSDotNo, "1", "999999999"));
                    }

                }
            }
            return appErrors;
        }
        /// <summary>
        /// Runs a full fleet validation. Both the address and fleet records are built from the
        /// model, then checked together by validate. The fleet's CMV type is then written back to
        /// the model for the caller.
        /// </summary>
        public AppErrors validateFleet(FleetModelVo fleetModel, SessionContext irpSessionContext)
        {
            var appErrors = new AppErrors();
            AddressDto physAddressDTO = null;
            AddressDto mailAddressDTO = null;
            AddressDto shippingAddressDto = null;
            try
            {
                // Address records are built before the fleet record, so the county blanking done
                // in FillAddressFrmMainPnl is already on the model when FillFromMainPnl runs.
                List<AddressDto> addressDtos = FillAddressFrmMainPnl(fleetModel, irpSessionContext.OfficeId);
                // Physical and mailing records are told apart by the first entry's type indicator.
                // With the fixed order from FillAddressFrmMainPnl, a non-null first entry is the
                // physical address.
                if (addressDtos[0].TypeInd.Equals("P"))
                {
                    physAddressDTO = addressDtos[0];
                    mailAddressDTO = addressDtos[1];
                }
                else
                {
                    physAddressDTO = addressDtos[1];
                    mailAddressDTO = addressDtos[0];
                }
                // Building the fleet record may load the stored fleet, depending on the session
                // checks in FillFromMainPnl.
                FleetDto fleetDTO = FillFromMainPnl(fleetModel,irpSessionContext);
                appErrors.addAppErrors(validate(irpSessionContext,fleetDTO, physAddressDTO, mailAddressDTO, shippingAddressDto));
                fleetModel.CMVFleetType = fleetDTO.CMVFleetType;
            }
            catch (Exception ex)
            {
                // Unlike the fill methods, this does not log. It rethrows a new exception whose
                // text includes the original message and the exception text, without setting it as
                // the inner exception.
                throw new Exception("Exception in FleetQueryService.validateFleet():" + ex.Message + ex);
            }
            return appErrors;
        }
        #region Reports
        /// <summary>
        /// Passes the year and month to the fleet data access object and logs entry and exit at
        /// debug level. Any exception is rethrown as is, so the exit log line is skipped in that
        /// case.
        /// </summary>
        public List<FleetDto> getFleetForSupplementNotPaidReport(Int16 calendarYear, Int16 month)
        {
            Applogger.debug("Entering FleetQueryService.getFleetForSupplementNotPaidReport()");
            List<FleetDto> fleetDTO = null;
            try
            {
                fleetDTO = _fleetDao.getFleetForSupplementNotPaidReport(calendarYear, month);
            }
            catch (Exception e)
            {
                throw e;
            }
            Applogger.debug("Exiting FleetQueryService.getFleetForSupplementNotPaidReport()");
            return fleetDTO;
        }
        /// <summary>
        /// Same pass-through pattern as the report above, for supplements that are paid but not
        /// completed.
        /// </summary>
        public List<FleetDto> getFleetForSupplementsPaidNotCompletedReport(Int16 calendarYear, Int16 month)
        {
            Applogger.debug("Entering FleetQueryService.getFleetForSupplementsPaidNotCompletedReport()");
            List<FleetDto> fleetDTO = null;
            try
            {
                fleetDTO = _fleetDao.getFleetForSupplementsPaidNotCompletedReport(calendarYear, month);
            }
            catch (Exception e)
            {
                throw e;
            }
            Applogger.debug("Exiting FleetQueryService.getFleetForSupplementsPaidNotCompletedReport()");
            return fleetDTO;
        }
        /// <summary>
        /// The DTO created here is replaced by whatever the data access object returns, which may
        /// include null. Exceptions are rethrown before the exit log line.
        /// </summary>
        public FleetDto getFleetWithMaxYear(int accountNo, Int16 fltNbr)
        {
            FleetDto FleetDto = new FleetDto();
            try
            {
                FleetDto = _fleetDao.getFleetWithMaxYear(accountNo, fltNbr);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            Applogger.debug("Exiting FleetQueryService.getFleetWithMaxYear()");
            return FleetDto;
        }
        #endregion
    }
}
