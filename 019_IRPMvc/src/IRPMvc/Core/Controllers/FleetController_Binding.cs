/*
 * Fills a FleetModel for read-only fleet inquiry, from either a current fleet record (FleetDto) or
 * a history record (FleetHistDto), plus the owning client record. Both overloads follow the same
 * path: turn "Y" flags into booleans, fetch the physical, mailing and special mailing addresses
 * through the address query service, and rebuild the Addressess list. They then format numbers and
 * dates as strings, attach reporting-service and power-of-attorney data, and finish by calling
 * BindCommentGrid and FillDocumentSection. The FleetDto overload reads account, fleet number and
 * expiry year from the model for its address lookups, so the caller must set them first. The
 * history overload copies those values from its DTO before looking anything up.
 */
using GenOutbound.Standard.Service.Impl;
using GenOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq.Expressions;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Fleet;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.Impl;
using IRPServiceLayer.Standard.Util;
using Utility.Core.Models.PwrOfAttorney;
using Utility.Core.Models.ReportingService;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.Address;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {

        /// <summary>
        /// Binds a current fleet record for view-only display. FleetModel.AccountNo, FleetNbr and
        /// FltExpYear must already be set, because the address lookups read them from the model
        /// rather than from fleetDto. FleetNbr goes through Convert.ToInt16, so it must hold a
        /// number within short range.
        /// </summary>
        private void bindFleetDtoFleetModelInquiry(FleetModel FleetModel, FleetDto fleetDto, EntClientDto ClientDto)
        {

            // Pads the customer id to 12 digits, so 4567 becomes "000000004567".
            FleetModel.GRATISCustomerId = ClientDto.GratisCustomerId.ToString().PadLeft(12, '0');
            FleetModel.CustomerType = ClientDto.regType;
            // Looks up the carrier type description in the "CARRTYP" code table, in the signed-in
            // user's language.
            FleetModel.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", ClientDto.carrierType, webContext.UserLanguagePref);


            // Only an exact, case-sensitive "Y" sets a flag; "y", "N", null and empty all give
            // false. The three flag blocks below follow the same rule.
            if (fleetDto.WyIntraStF == "Y")
            {
                FleetModel.WyIntraStF = true;

            }
            else
            {
                FleetModel.WyIntraStF = false;
            }

            if (fleetDto.IftaMileageChk == "Y")
            {
                FleetModel.IftaMileageChk = true;
            }
            else
            {
                FleetModel.IftaMileageChk = false;
            }

            if (fleetDto.AuditFlag == "Y")
            {
                FleetModel.AuditFlag = true;
            }
            else
            {
                FleetModel.AuditFlag = false;
            }

            if (fleetDto.CashOnlyF == "Y")
            {
                FleetModel.CashOnlyF = true;
            }
            else
            {
                FleetModel.CashOnlyF = false;
            }


            // Runs three lookups that differ only in the address type code ("P", "M" or "S"). Each
            // may return null, and the blocks below handle null separately for each type.
            AddressDto PhysicalAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt(FleetModel.AccountNo), "P", "I", Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear));
            AddressDto MailingAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt(FleetModel.AccountNo), "M", "I", Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear));
            AddressDto SpecialMailingAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt(FleetModel.AccountNo), "S", "I", Convert.ToInt16(FleetModel.FleetNbr), Convert.ToInt16(FleetModel.FltExpYear));

            // Starts a new list, so address entries already on the model are dropped. Entries are
            // appended in the order physical, mailing, special.
            FleetModel.Addressess = new List<AddressVM>();

            //PhysicalAddress
            if (PhysicalAddress != null && !StringUtil.equalsIgnoreCase(PhysicalAddress.ValidAddressInd, "D"))
            {
                // A physical address is shown only when it exists and is not marked "D" (any
                // case). Otherwise the list has no physical entry at all.
                AddressVM vmAddressVM = new AddressVM();

                vmAddressVM.AddressType = "P";
                vmAddressVM.AddrLine1 = PhysicalAddress.Line1;
                vmAddressVM.AddrLine2 = PhysicalAddress.Line2;
                vmAddressVM.City = PhysicalAddress.CityDesc;
                vmAddressVM.County = PhysicalAddress.CountyDesc;
                vmAddressVM.Jur = PhysicalAddress.JUR;
                vmAddressVM.Zip = PhysicalAddress.ZIP;
                vmAddressVM.Country = PhysicalAddress.Country;
                vmAddressVM.IsNonDeliverableAddr = PhysicalAddress.IsNonDeliverableAddr == "Y" ? true : false;
                // The physical entry gets its jurisdiction list from fillPPJurisdiction("C"),
                // while the mailing and special entries use fillPMJurisdiction.
                vmAddressVM.JurList = fillPPJurisdiction("C");
                vmAddressVM.ParentPropertyName = "Addressess";
                FleetModel.Addressess.Add(vmAddressVM);
            }
            // Together with the two blocks that follow, this guarantees exactly one mailing entry.
            // A live address is copied here, an address marked "D" gets an empty entry, and a
            // missing address gets an empty entry with Jur "".
            if (MailingAddress != null && !StringUtil.equalsIgnoreCase(MailingAddress.ValidAddressInd, "D"))
            {
                AddressVM vmAddressVM = new AddressVM();

                vmAddressVM.AddressType = "M";

                vmAddressVM.ParentPropertyName = "Addressess";

                vmAddressVM.JurList = fillPMJurisdiction();
                if (MailingAddress == null)
                {
                    vmAddressVM.Jur = "";
                }
                else
                {
                    vmAddressVM.AddrLine1 = MailingAddress.Line1;
                    vmAddressVM.AddrLine2 = MailingAddress.Line2;
                    vmAddressVM.City = MailingAddress.CityDesc;
                    vmAddressVM.County = MailingAddress.CountyDesc;
                    vmAddressVM.Jur = MailingAddress.JUR;
                    vmAddressVM.Zip = MailingAddress.ZIP;
                    vmAddressVM.Country = MailingAddress.Country;
                    vmAddressVM.IsNonDeliverableAddr = MailingAddress.IsNonDeliverableAddr == "Y" ? true : false;
                    // The override flag is "Y" only for an exact "O". This check is
                    // case-sensitive, unlike the "D" test above.
                    vmAddressVM.addressOverridenFlag = MailingAddress.ValidAddressInd == "O" ? "Y" : "N";
                    vmAddressVM.AttnTo = MailingAddress.AttnTo;
                }

                FleetModel.Addressess.Add(vmAddressVM);
            }

            if (MailingAddress != null) { 
            if (StringUtil.equalsIgnoreCase(MailingAddress.ValidAddressInd, "D"))
            {
                // A mailing address marked "D" (any case) is shown as a blank mailing entry with
                // index 1, so the form still offers a mailing slot.
                FleetModel.Addressess.Add(new AddressVM() { AddressType = "M", index = 1, JurList = fillPMJurisdiction(), ParentPropertyName = "Addressess" });
            }
            }

            if (MailingAddress == null)
            {
                // With no mailing address on file, adds an empty mailing entry so the view always
                // has one.
                AddressVM vmAddressVMM = new AddressVM();
                vmAddressVMM.AddressType = "M";

                vmAddressVMM.ParentPropertyName = "Addressess";

                vmAddressVMM.JurList = fillPMJurisdiction();
                vmAddressVMM.Jur = "";

                FleetModel.Addressess.Add(vmAddressVMM);
            }

            //SpecialAddress
            if (SpecialMailingAddress != null && !StringUtil.equalsIgnoreCase(SpecialMailingAddress.ValidAddressInd, "D"))
            {
                // Unlike mailing, the special address gets no placeholder: nothing is added when
                // it is missing or marked "D".
                AddressVM vmAddressVM = new AddressVM();
                vmAddressVM.AddressType = "S";

                vmAddressVM.ParentPropertyName = "Addressess";

                vmAddressVM.JurList = fillPMJurisdiction();
                if (SpecialMailingAddress == null)
                {
                    vmAddressVM.Jur = "";
                }
                else
                {
                    vmAddressVM.AddrLine1 = SpecialMailingAddress.Line1;
                    vmAddressVM.AddrLine2 = SpecialMailingAddress.Line2;
                    vmAddressVM.City = SpecialMailingAddress.CityDesc;
                    vmAddressVM.County = SpecialMailingAddress.CountyDesc;
                    vmAddressVM.Jur = SpecialMailingAddress.JUR;
                    vmAddressVM.Zip = SpecialMailingAddress.ZIP;
                    vmAddressVM.Country = SpecialMailingAddress.Country;
                    // The special entry copies no non-deliverable flag; only the physical and
                    // mailing entries set it.
                    vmAddressVM.addressOverridenFlag = SpecialMailingAddress.ValidAddressInd == "O" ? "Y" : "N";
                    vmAddressVM.AttnTo = SpecialMailingAddress.AttnTo;
                }

                FleetModel.Addressess.Add(vmAddressVM);
            }


            // Compares the fleet type to the intrastate constant, ignoring case.
            FleetModel.IsIntrastateFleet = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE);
            FleetModel.FltStatus = fleetDto.FltStatus;
            FleetModel.ContactName = fleetDto.ContactName;
            FleetModel.Email = fleetDto.EMailID;
            // Phone, cell and fax numbers all go through the same convertPhoneNo formatting.
            FleetModel.PhoneNumber = Constants.AppUtil.convertPhoneNo(fleetDto.PhoneNumber);
            FleetModel.ExtensionNumber = fleetDto.ExtensionNumber;
            FleetModel.FlCellNbr = Constants.AppUtil.convertPhoneNo(fleetDto.FlCellNbr);
            FleetModel.FaxNo = Constants.AppUtil.convertPhoneNo(fleetDto.FaxNo);
            // Formats a positive TIN as nine digits, so 12345 becomes "000012345". Zero or
            // negative gives an empty string.
            FleetModel.TinNbr = (fleetDto.TinNbr > 0) ? fleetDto.TinNbr.ToString("000000000") : string.Empty;
            // A USDOT number of 0 shows as empty. Any other value is left-padded to nine
            // characters, so 98765 becomes "000098765".
            FleetModel.UsdotNbr = fleetDto.UsdotNbr.ToString() == "0" ? string.Empty : fleetDto.UsdotNbr.ToString().PadLeft(9, '0');
            FleetModel.FltType = fleetDto.FltType;
            FleetModel.CMVFleetType = fleetDto.CMVFleetType;
            FleetModel.FleetNbr = fleetDto.FleetNbr.ToString();
            FleetModel.OfficeId = fleetDto.OfficeId;

            // DateTime.MinValue stands for "no date" and shows as an empty string. The other date
            // fields below follow the same pattern.
            FleetModel.FltEffDate = fleetDto.getFltEffDate() == DateTime.MinValue ? "" : fleetDto.getFltEffDate().ToString(Constants.DateFormat);
            // Builds the expiry date from separate year, month and day parts with no MinValue
            // guard. Parts that do not form a real date make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            FleetModel.FltExpDate = new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay()).ToString(Constants.DateFormat);
            FleetModel.FirstOperationDate = fleetDto.FirstOperationDate == DateTime.MinValue ? "" : fleetDto.FirstOperationDate.ToString(Constants.DateFormat);

            FleetModel.NumberOfVehicle = fleetDto.VehicleCount != 0 ? fleetDto.VehicleCount.ToString() : "0";
            FleetModel.CountyDistribution = fleetDto.SrvcLocation;

            // Null gives false; otherwise only an exact "Y" gives true.
            FleetModel.changeAddrOnUsdot = (fleetDto.ChangeVehUsdotTin != null ? fleetDto.ChangeVehUsdotTin.Equals("Y") ? true : false : false);
            int kyCvor = fleetDto.FlCvor;
            // Resolves GenerateReport from the Unity container on each call and uses it to derive
            // the tier from the numeric FlCvor.
            GenerateReport gen = _iUnityContainer.Resolve<GenerateReport>();
            FleetModel.Tier = gen.getTierValue(kyCvor);

            FleetModel.CommodityClass = fleetDto.CommodityClass;
            FleetModel.EFiller = fleetDto.EFillerF == "Y" ? true : false;
            FleetModel.DBA = fleetDto.DBA;
            FleetModel.RegistrantName = fleetDto.RegistrantName;
            FleetModel.MobileIND = (fleetDto.MobileIND != null ? fleetDto.MobileIND.Equals("Y") ? true : false : false);

            // reportingServices is always created, even with no provider, so the view always has
            // an object to bind to.
            FleetModel.reportingServices = new ReportingServiceVM();
            FleetModel.reportingServices.ParentPropName = "reportingServices";
            EntClientDto rsp = null;
            // A provider id of 0 means there is no provider, so no customer lookup is made and rsp
            // stays null.
            if (fleetDto.SrvcProviderId != 0) {
                rsp = _iCustomerQueryService.getEntClientDtoByCan(fleetDto.SrvcProviderId);
            }
            
            // Provider and power-of-attorney dates are copied only when the provider's client
            // record exists and its status equals ACTIVE_CD. Otherwise only ParentPropName is set
            // on reportingServices.
            if (rsp != null && rsp.clientStatus.Equals(Constants.ACTIVE_CD))
            {
                FleetModel.reportingServices.ServiceProviderID = fleetDto.SrvcProviderId.ToString();
                FleetModel.reportingServices.PowerOfAttEffDate = fleetDto.PoaEffDt == DateTime.MinValue ? "" : fleetDto.PoaEffDt.ToString(Constants.DateFormat);
                FleetModel.reportingServices.PowerOfAttExpDate = fleetDto.PoaExpDt == DateTime.MinValue ? "" : fleetDto.PoaExpDt.ToString(Constants.DateFormat);
                FleetModel.reportingServices.checkedPwrattoony = StringUtil.equalsIgnoreCase(fleetDto.PowerOfAttorney, "Y");
                
            }

            // Loads power-of-attorney entries for this account, fleet and expiry year with scope
            // "I".
            List<PwrOfAttorneyDto> pwrOfAttorneyDto = _iFleetQueryService.getPwrOfAttorneys(fleetDto.AccountNbr, (int)fleetDto.FleetNbr, (int)fleetDto.FltExpYear, "I");
            // AuthorizedRepresentatives is replaced only when entries exist; with an empty list
            // the model keeps whatever value it already had. The entries are flagged view-only.
            if (pwrOfAttorneyDto.Count > 0)
            {
                FleetModel.AuthorizedRepresentatives = new PwrOfAttorneyVM();
                FleetModel.AuthorizedRepresentatives.PwrOfAttorneyList = FleetModel.AuthorizedRepresentatives.SetPwrOfAttorneyList(pwrOfAttorneyDto);

                FleetModel.AuthorizedRepresentatives.IsViewMode = true;

            }

            FleetModel.CredLangPref = fleetDto.CredLangPref;

            // Formats a positive FlCvor as nine digits, so 42 becomes "000000042"; zero gives an
            // empty string.
            FleetModel.FlCvor = (fleetDto.FlCvor > 0) ? fleetDto.FlCvor.ToString("000000000") : string.Empty;
            // BN is built from the same TinNbr value and formatting as TinNbr above.
            FleetModel.BN = (fleetDto.TinNbr > 0) ? fleetDto.TinNbr.ToString("000000000") : string.Empty;
            FleetModel.SrvcLocation = fleetDto.SrvcLocation;
            FleetModel.InsuranceCompany = fleetDto.InsuranceComName;
            FleetModel.PolicyNbr = fleetDto.InsurancePolicyNo;
            FleetModel.InsuranceExpiryDate = fleetDto.InsExpDt == DateTime.MinValue ? "" : fleetDto.InsExpDt.ToString(Constants.DateFormat);
            FleetModel.IftaNoAcctF = fleetDto.IftaNoAcctF == "Y" ? true : false;
            FleetModel.IftaAcctNbr = fleetDto.IftaAcctNbr;
            FleetModel.CourierN = fleetDto.CourierN;
            FleetModel.CourierAcctNbr = fleetDto.CourierAcctNbr;
            FleetModel.LastUpdatedUserId = fleetDto.UserId;
            // A MinValue audit date becomes null rather than an empty string, because
            // LastAuditDate holds a date rather than text.
            if (fleetDto.LastAuditDate == DateTime.MinValue)
                FleetModel.LastAuditDate = null;
            else
                FleetModel.LastAuditDate = fleetDto.LastAuditDate;
            FleetModel.OfficeId = fleetDto.OfficeId;
            // Converts the last-update timestamp to a string with StringUtil.DateTimeToString.
            FleetModel.LastUpdTs = StringUtil.DateTimeToString(fleetDto.LastUpdTs);
            FleetModel.OldAccountNbr = fleetDto.OldAccountNbr;
            // Formats the old fleet number to three digits, so 7 becomes "007".
            FleetModel.OldFltNbr = fleetDto.OldFltNbr.ToString("000");
            // Unlike the flags at the top of the method, this flag is compared ignoring case.
            FleetModel.SalesTaxExemptF = StringUtil.equalsIgnoreCase(fleetDto.SalesTaxExemptF, "Y") ? true : false;
            FleetModel.FlFleetRin = fleetDto.FlFleetRin;
            // The comment grid is bound first. Then the documents for this account, fleet, expiry
            // year and month with type "FLT" are fetched and passed to FillDocumentSection.
            BindCommentGrid(FleetModel);
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(fleetDto.AccountNbr, fleetDto.FleetNbr, 0, fleetDto.FltExpYear, fleetDto.FltExpMonth, "FLT");
            FillDocumentSection(mcsDocumentRelIrpDtos, FleetModel);
        }



        /// <summary>
        /// Binds a fleet history record for view-only display. It copies the account, fleet number
        /// and expiry year/month onto the model first, because the address lookups below read them
        /// back from the model. It also reads the history DTO's own field names, such as
        /// FleetNumber, ContactPerson and TinNumber.
        /// </summary>
        private void bindFleetDtoFleetModelInquiry(FleetModel FleetModel, FleetHistDto fleetDto, EntClientDto ClientDto)
        {

            FleetModel.GRATISCustomerId = ClientDto.GratisCustomerId.ToString().PadLeft(12, '0');
            FleetModel.CustomerType = ClientDto.regType;
            FleetModel.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", ClientDto.carrierType, webContext.UserLanguagePref);

            // These four assignments must run before the address lookups, which read the model's
            // AccountNo, FleetNbr and FltExpYear.
            FleetModel.AccountNo = StringUtil.ConvertToInt(fleetDto.AccountNumber);
            FleetModel.FleetNbr = Convert.ToString(fleetDto.FleetNumber);

            FleetModel.FltExpYear = StringUtil.ConvertToShort(fleetDto.FltExpYear);
            FleetModel.FltExpMonth = StringUtil.ConvertToShort(fleetDto.FltExpMonth);

            if (fleetDto.WyIntraStF == "Y")
            {
                FleetModel.WyIntraStF = true;

            }
            else
            {
                FleetModel.WyIntraStF = false;
            }

            // The history DTO names the mileage flag IftaMileage; it maps to the same
            // IftaMileageChk field as the current record's flag.
            if (fleetDto.IftaMileage == "Y")
            {
                FleetModel.IftaMileageChk = true;
            }
            else
            {
                FleetModel.IftaMileageChk = false;
            }

            if (fleetDto.AuditFlag == "Y")
            {
                FleetModel.AuditFlag = true;
            }
            else
            {
                FleetModel.AuditFlag = false;
            }

            if (fleetDto.CashOnlyF == "Y")
            {
                FleetModel.CashOnlyF = true;
            }
            else
            {
                FleetModel.CashOnlyF = false;
            }


            // Fetches each address as of the history row's LastUpdTs. getHistAddress takes its
            // arguments in a different order from getAddress: account as a string, then "I", then
            // the type code, then the timestamp.
            AddressDto PhysicalAddress = _iAddressQueryService.getHistAddress(StringUtil.ConvertToInt(FleetModel.AccountNo).ToString(), "I", "P", fleetDto.LastUpdTs, StringUtil.ConvertToInt(FleetModel.FleetNbr), StringUtil.ConvertToShort(FleetModel.FltExpYear));
            AddressDto MailingAddress = _iAddressQueryService.getHistAddress(StringUtil.ConvertToInt(FleetModel.AccountNo).ToString(), "I", "M", fleetDto.LastUpdTs, StringUtil.ConvertToInt(FleetModel.FleetNbr), StringUtil.ConvertToShort(FleetModel.FltExpYear));
            AddressDto SpecialMailingAddress = _iAddressQueryService.getHistAddress(StringUtil.ConvertToInt(FleetModel.AccountNo).ToString(), "I", "S", fleetDto.LastUpdTs, StringUtil.ConvertToInt(FleetModel.FleetNbr), StringUtil.ConvertToShort(FleetModel.FltExpYear));

            FleetModel.Addressess = new List<AddressVM>();

            // The physical entry is always added, with no "D" filter. A missing address gives
            // blank fields, and AddrLine2 is not copied in this overload.
            AddressVM vmAddressVM = new AddressVM();
            vmAddressVM.AddressType = "P";
            if (PhysicalAddress != null)
            {
                vmAddressVM.AddrLine1 = PhysicalAddress.Line1;
                vmAddressVM.City = PhysicalAddress.CityDesc;
                vmAddressVM.County = PhysicalAddress.CountyDesc;
                vmAddressVM.Jur = PhysicalAddress.JUR;
                vmAddressVM.Zip = PhysicalAddress.ZIP;
                vmAddressVM.Country = PhysicalAddress.Country;
                vmAddressVM.IsNonDeliverableAddr = PhysicalAddress.IsNonDeliverableAddr == "Y" ? true : false;
            }
            else
            {
                vmAddressVM.AddrLine1 = string.Empty;
                vmAddressVM.City = string.Empty;
                vmAddressVM.County = string.Empty;
                vmAddressVM.Jur = string.Empty;
                vmAddressVM.Zip = string.Empty;
                vmAddressVM.Country = string.Empty;
            }

            vmAddressVM.JurList = fillPPJurisdiction("C");
            vmAddressVM.ParentPropertyName = "Addressess";
            FleetModel.Addressess.Add(vmAddressVM);

            // A mailing address marked exactly "D" (case-sensitive here) is treated as missing, so
            // it appears as a blank mailing entry with Jur "".
            if (MailingAddress != null && MailingAddress.ValidAddressInd == "D")
            {
                MailingAddress = null;
            }
            AddressVM vmAddressVM2 = new AddressVM();
            vmAddressVM2.AddressType = "M";
            vmAddressVM2.ParentPropertyName = "Addressess";
            vmAddressVM2.JurList = fillPMJurisdiction();
            if (MailingAddress == null)
            {
                vmAddressVM2.Jur = "";
            }
            else
            {
                vmAddressVM2.AddrLine1 = MailingAddress.Line1;
                vmAddressVM2.City = MailingAddress.CityDesc;
                vmAddressVM2.County = MailingAddress.CountyDesc;
                vmAddressVM2.Jur = MailingAddress.JUR;
                vmAddressVM2.Zip = MailingAddress.ZIP;
                vmAddressVM2.Country = MailingAddress.Country;
                vmAddressVM2.AttnTo = MailingAddress.AttnTo;
                vmAddressVM2.addressOverridenFlag = MailingAddress.ValidAddressInd == "O" ? "Y" : "N";
                vmAddressVM2.IsNonDeliverableAddr = MailingAddress.IsNonDeliverableAddr == "Y" ? true : false;
            }

            FleetModel.Addressess.Add(vmAddressVM2);

            // The special entry is always added, blank when missing and with no "D" filter. The
            // history list therefore always holds three entries: P, M, S.
            AddressVM vmAddressVM3 = new AddressVM();
            vmAddressVM3.AddressType = "S";

            vmAddressVM3.ParentPropertyName = "Addressess";

            vmAddressVM3.JurList = fillPMJurisdiction();
            if (SpecialMailingAddress == null)
            {
                vmAddressVM3.Jur = "";
            }
            else
            {
                vmAddressVM3.AddrLine1 = SpecialMailingAddress.Line1;
                vmAddressVM3.City = SpecialMailingAddress.CityDesc;
                vmAddressVM3.County = SpecialMailingAddress.CountyDesc;
                vmAddressVM3.Jur = SpecialMailingAddress.JUR;
                vmAddressVM3.Zip = SpecialMailingAddress.ZIP;
                vmAddressVM3.Country = SpecialMailingAddress.Country;
                vmAddressVM3.AttnTo = SpecialMailingAddress.AttnTo;
                vmAddressVM3.addressOverridenFlag = SpecialMailingAddress.ValidAddressInd == "O" ? "Y" : "N";
            }


            FleetModel.Addressess.Add(vmAddressVM3);

            //Additional Fleet Fields

            FleetModel.FltStatus = fleetDto.FleetStatus;
            FleetModel.ContactName = fleetDto.ContactPerson;
            FleetModel.Email = fleetDto.EmailAddress;
            FleetModel.PhoneNumber = Constants.AppUtil.convertPhoneNo(fleetDto.PhoneNumber);
            FleetModel.ExtensionNumber = fleetDto.Extension;
            FleetModel.FlCellNbr = Constants.AppUtil.convertPhoneNo(fleetDto.FlCellNbr);
            FleetModel.FaxNo = Constants.AppUtil.convertPhoneNo(fleetDto.FaxNumber);
            // No positive check here, so a TIN of 0 shows as "000000000" rather than empty.
            FleetModel.TinNbr = fleetDto.TinNumber.ToString("000000000");

            // A positive USDOT number is left-padded to nine characters; zero or negative gives an
            // empty string.
            if (fleetDto.UsdotNumber > 0)
            {
                FleetModel.UsdotNbr = (fleetDto.UsdotNumber).ToString().PadLeft(9, '0');
            }
            else
            {
                FleetModel.UsdotNbr = string.Empty;
            }
            FleetModel.FltType = fleetDto.FleetType;
            FleetModel.OfficeId = fleetDto.OfficeId;

            FleetModel.FltEffDate = fleetDto.FleetEffectiveDate == DateTime.MinValue ? "" : fleetDto.FleetEffectiveDate.ToString(Constants.DateFormat);
            // As in the other overload, the expiry date parts must form a real date or the
            // DateTime constructor throws.
            FleetModel.FltExpDate = new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay()).ToString(Constants.DateFormat);
            FleetModel.FirstOperationDate = fleetDto.FirstOperationDate == DateTime.MinValue ? "" : fleetDto.FirstOperationDate.ToString(Constants.DateFormat);
            FleetModel.CountyDistribution = fleetDto.SrvcLocation;

            FleetModel.changeAddrOnUsdot = (fleetDto.ChangeVehUsdotTin != null ? fleetDto.ChangeVehUsdotTin.Equals("Y") ? true : false : false);
            FleetModel.CommodityClass = fleetDto.CommodityClass;
            FleetModel.EFiller = fleetDto.EFillerF == "Y" ? true : false;
            FleetModel.DBA = fleetDto.Dba;
            FleetModel.RegistrantName = fleetDto.RegistrationName;
            // The tier comes from FlCvor through a GenerateReport instance resolved from the
            // container, as in the current-record overload.
            int kyCvor = fleetDto.FlCvor;
            GenerateReport gen = _iUnityContainer.Resolve<GenerateReport>();
            FleetModel.Tier = gen.getTierValue(kyCvor);

            // This overload does not set CMVFleetType, MobileIND, NumberOfVehicle, SalesTaxExemptF
            // or FlFleetRin, so those keep their existing model values.
            FleetModel.IsIntrastateFleet = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE);
            FleetModel.reportingServices = new ReportingServiceVM();
            FleetModel.reportingServices.ParentPropName = "reportingServices";
            EntClientDto custRSP  = null;
            // Provider id 0 skips the lookup. Provider details are copied only for an active
            // client, as in the other overload.
            if (fleetDto.SrvcProviderId != 0) {
                custRSP = _iCustomerQueryService.getEntClientDtoByCan(fleetDto.SrvcProviderId);
            }
            if (custRSP != null && custRSP.clientStatus.Equals(Constants.ACTIVE_CD))
            {
                FleetModel.reportingServices.ServiceProviderID = fleetDto.SrvcProviderId.ToString();
                FleetModel.reportingServices.PowerOfAttEffDate = fleetDto.PoaEffDt == DateTime.MinValue ? "" : fleetDto.PoaEffDt.ToString(Constants.DateFormat);
                FleetModel.reportingServices.PowerOfAttExpDate = fleetDto.PoaExpDt == DateTime.MinValue ? "" : fleetDto.PoaExpDt.ToString(Constants.DateFormat);
                FleetModel.reportingServices.checkedPwrattoony = StringUtil.equalsIgnoreCase(fleetDto.PwrOfAttorney, "Y");
            }

            // Power-of-attorney entries are keyed by the history row's account, fleet and expiry
            // year with scope "I", and replace AuthorizedRepresentatives only when some exist.
            List<PwrOfAttorneyDto> pwrOfAttorneyDto = _iFleetQueryService.getPwrOfAttorneys(fleetDto.AccountNumber, (int)fleetDto.FleetNumber, (int)fleetDto.FltExpYear, "I");
            if (pwrOfAttorneyDto.Count > 0)
            {
                FleetModel.AuthorizedRepresentatives = new PwrOfAttorneyVM();
                FleetModel.AuthorizedRepresentatives.PwrOfAttorneyList = FleetModel.AuthorizedRepresentatives.SetPwrOfAttorneyList(pwrOfAttorneyDto);

                FleetModel.AuthorizedRepresentatives.IsViewMode = true;

            }

            FleetModel.CredLangPref = fleetDto.CredLangPref;

            // FlCvor is always formatted to nine digits here, so 0 shows as "000000000". BN is the
            // unpadded TIN, so 12345 stays "12345".
            FleetModel.FlCvor = fleetDto.FlCvor.ToString("000000000");
            FleetModel.BN = fleetDto.TinNumber.ToString();
            FleetModel.SrvcLocation = fleetDto.SrvcLocation;
            FleetModel.InsuranceCompany = fleetDto.InsuranceComName;
            FleetModel.PolicyNbr = fleetDto.InsurancePolicyNo;
            FleetModel.InsuranceExpiryDate = fleetDto.InsExpDt == DateTime.MinValue ? "" : fleetDto.InsExpDt.ToString(Constants.DateFormat);
            FleetModel.IftaNoAcctF = fleetDto.IftaNoAcctF == "Y" ? true : false;
            FleetModel.IftaAcctNbr = fleetDto.IftaAcctNbr;
            FleetModel.CourierN = fleetDto.CourierN;
            FleetModel.CourierAcctNbr = fleetDto.CourierAcctNbr;
            FleetModel.LastUpdatedUserId = fleetDto.UserId;
            // A MinValue audit date becomes null, as in the other overload.
            if (fleetDto.LastAuditDate == DateTime.MinValue)
                FleetModel.LastAuditDate = null;
            else
                FleetModel.LastAuditDate = fleetDto.LastAuditDate;
            FleetModel.OfficeId = fleetDto.OfficeId;
            FleetModel.LastUpdTs = StringUtil.DateTimeToString(fleetDto.LastUpdTs);
            FleetModel.OldAccountNbr = fleetDto.OldAccountNbr;
            FleetModel.OldFltNbr = fleetDto.OldFltNbr.ToString("000");
            // Comments are bound before the "FLT" documents for this history row's account, fleet
            // and expiry year and month are loaded into the document section.
            BindCommentGrid(FleetModel);
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(fleetDto.AccountNumber, fleetDto.FleetNumber, 0, fleetDto.FltExpYear, fleetDto.FltExpMonth, "FLT");
            FillDocumentSection(mcsDocumentRelIrpDtos, FleetModel);
        }


    }
}
