/*
 * Fills the fleet page model from a stored fleet record and then checks the carrier's UCR status
 * through the CVIEW interface. FillMainPnl merges values from several sources into the model: the
 * account, the client, the fleet record, address lookups and, when configured, a CMVS customer
 * lookup. It also brings in documents and supplement flags. The `IrpFunction` and `IsAync` values
 * on `webContext` decide which source wins for the USDOT, TIN, registrant name and addresses.
 * FillMainPnl stores `IsTrailerFleet` on `webContext`, and callCVIEWForUCRAndMCS150 later reads it
 * to decide whether to skip the UCR check. That check can set the model's `UCRInd`, which
 * FillMainPnl leaves unset for the same three functions on non-trailer fleets. Both methods add
 * problems to an `AppErrors` list and return it rather than throwing.
 */
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Address;
using Utility.Core.Models.Document;
using Utility.Core.Models.Fleet;
using Utility.Core.Models.PwrOfAttorney;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using IRPMvc.Core.Support;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        #region Variable Declaration

        #endregion Variable Declaration
        #region Private Methods
        /// <summary>
        /// Method to fill main panel.
        /// </summary>
        /// <param name="client">EntClientDto - client details.</param>
        /// <param name="fleet">FleetDto - fleet class.</param>
        /// <returns>List of AppErrors.</returns>
        private AppErrors FillMainPnl(FleetModel fleetModel, EntClientDto client, int fleetno, FleetDto fleet, string queryString)
        {
            // The returned list gets at most one entry here: the service provider error further
            // down. Every other problem found while filling the model is either ignored or
            // surfaces as an exception.
            AppErrors mcsErrors = new AppErrors();
            // The account's CVOR RIN is used only when the account's parent indicator is CVOR.
            // When `fleet` is not null, `FlCvor` is set again below from the fleet record, so this
            // value remains only when no fleet is passed.
            AccountDto accountDto = _iAccountQueryService.getAccount(client.can);
            if (accountDto != null)
            {
                if (accountDto.AcParentRinInd == IRPSettings.CVOR)
                {
                    fleetModel.FlCvor = accountDto.AcRin.ToString(ParseUtil.PadLeftRin);
                }
            }
            DateTime time = Constants.TimeNow();
            // With a null fleet, nothing below runs and the method returns an empty error list.
            if (fleet != null)
            {
                // The trailer flag is stored on `webContext` instead of the model, so the
                // UCR/CVIEW check in callCVIEWForUCRAndMCS150 can read it and skip trailer fleets.
                webContext.IsTrailerFleet = StringUtil.equalsIgnoreCaseOr(fleet.FltType, new[] { FleetTypes.Trailer, CMVFleetTypes.Rental_Trailer_Fleet,
                        CMVFleetTypes.Annual_Trailer_Fleet,  CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type});
                // For update fleet, the TIN is padded even when it is zero, and a zero USDOT
                // becomes blank. Note that the USDOT/TIN block below assigns both fields again in
                // every case.
                if (webContext.IrpFunction == IRPSettings.UPDATE_FLEET)
                {
                    //Special case here only for update fleet
                    //setting up formatted tin number for update fleet case else getting tin as blank
                    fleetModel.TinNbr = fleet.getTinNbr().ToString(ParseUtil.PadLeftTinZero);
                    //setting up formatted usdot number for update fleet case else getting usdot as blank
                    fleetModel.UsdotNbr = fleet.UsdotNbr == 0 ? string.Empty : fleet.UsdotNbr.ToString(ParseUtil.PadLeftUsdotNumber);
                }
                // These four functions clear the confirm-cancel flag. For any other function, the
                // model keeps whatever value it already holds.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.CONFIRM_FLEET_NUMBER, IRPSettings.RENEW_WITHOUT_CREDENTIALS, IRPSettings.ADD_FLEET, IRPSettings.CONFIRM_CANCEL_ACCEPT_FLEET }))
                {
                    fleetModel.IsConfirmCancel = false;
                }
                /*
                 * USDOT cannot be modified in renew without credentials. So using the value from database
                 */
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.RENEW_WITHOUT_CREDENTIALS, IRPSettings.CONFIRM_FLEET_NUMBER })
                    && (fleet.getUsdotNbr() != client.usdotNo || fleet.getTinNbr() != client.tin))
                {
                    /*
                     * in case of usdot or tin changed during the complete then all the databased value to be populated as default
                     */
                    fleetModel.UsdotNbr = fleet.UsdotNbr == 0 ? string.Empty : fleet.UsdotNbr.ToString(ParseUtil.PadLeftUsdotNumber);
                    // Only a TIN mismatch takes the client's TIN. For example, fleet TIN 123 with
                    // client TIN 456 shows 456 padded. If only the USDOT differs, the fleet's own
                    // TIN is kept. A TIN of zero or less shows as blank.
                    if (fleet.getTinNbr() != client.tin)
                    {
                        fleetModel.TinNbr = client.tin > 0 ? client.tin.ToString(ParseUtil.PadLeftTinZero) : string.Empty;
                    }
                    else
                        fleetModel.TinNbr = fleet.getTinNbr() > 0 ? fleet.getTinNbr().ToString(ParseUtil.PadLeftTinZero) : string.Empty;
                }
                else
                {
                    /*
                    * in case of no change of usdot or tin in the complte screen then all the databased value to be populated as default
                    */
                    fleetModel.UsdotNbr = fleet.UsdotNbr == 0 ? string.Empty : fleet.UsdotNbr.ToString(ParseUtil.PadLeftUsdotNumber);
                    fleetModel.TinNbr = fleet.getTinNbr() > 0 ? fleet.getTinNbr().ToString(ParseUtil.PadLeftTinZero) : string.Empty;

                }
                // The UCR indicator is copied from the fleet except for add fleet, add account
                // carrier and renew on non-trailer fleets. Those are exactly the cases where
                // callCVIEWForUCRAndMCS150 sets `UCRInd` from the CVIEW result. Trailer fleets
                // always keep the stored value.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.ADD_FLEET, IRPSettings.ADD_ACCOUNT_CARRIER, IRPSettings.RENEW_WITHOUT_CREDENTIALS })
                    || webContext.IsTrailerFleet)
                {
                    fleetModel.UCRInd = fleet.UCRInd;
                }
                fleetModel.DBA = fleet.getDba().Trim();
                // The carrier type is shown as code, hyphen and description, with the description
                // looked up in the CARRTYP code table in the user's language.
                fleetModel.CarrierType = client.carrierType + IRPSettings.HYPHEN + _iCodeTableQueryService.getCodeTableDesc(IRPSettings.CARRTYP, client.carrierType, webContext.UserLanguagePref);
                // The GRATIS id is left-padded with zeros to 12 characters, so 4521 becomes
                // "000000004521".
                fleetModel.GRATISCustomerId = client.GratisCustomerId.ToString().PadLeft(12, '0');
                fleetModel.CustomerType = client.regType;
                fleetModel.FlCvor = fleet.FlCvor.ToString(ParseUtil.PadLeftRin);
                fleetModel.BN = client.tin.ToString(ParseUtil.PadLeftTinZero);
                // The name parts are filled only for individual registrations. Business clients
                // leave these model fields as they were.
                if (client.regType == IRPSettings.INDIVIDUAL)
                {
                    fleetModel.FirstName = client.bussClient.FirstName;
                    fleetModel.LastName = client.bussClient.LastName;
                    fleetModel.MiddleName = client.bussClient.MiddleName;
                    fleetModel.NameSuffix = client.bussClient.NameSuffix;
                }
                fleetModel.AccountNo = Convert.ToInt32(webContext.AccountNumber);
                // The fleet number is padded to three digits, so fleet 7 becomes "007".
                fleetModel.FleetNbr = fleetno.ToString().PadLeft(3, '0');
                fleetModel.CMVFleetType = fleet.CMVFleetType;
                fleetModel.FltType = fleet.getFltType();
                fleetModel.CommodityClass = fleet.getCommodityClass().Trim();
                fleetModel.FltStatus = fleet.getFltStatus().Trim();
                // An empty effective date (DateTime.MinValue) shows as blank. The expiry date is
                // built from separate year, month and day fields, so an invalid combination such
                // as a zero day makes the DateTime constructor throw ArgumentOutOfRangeException.
                fleetModel.FltEffDate = fleet.getFltEffDate() == DateTime.MinValue ? "" : fleet.getFltEffDate().ToString(Constants.DateFormat); fleetModel.FltExpDate = new DateTime((int)fleet.getFltExpYear(), (int)fleet.getFltExpMonth(), (int)fleet.getFltExpDay()).ToString(Constants.DateFormat);
                fleetModel.ContactName = fleet.getContactPerson().Trim();
                fleetModel.FirstOperationDate = fleet.getFirstOperationDate() == DateTime.MinValue ? "" : fleet.getFirstOperationDate().ToString(Constants.DateFormat);
                fleetModel.MobileIND = fleet.getMobileIND() == IRPSettings.YES_IND;
                fleetModel.SrvcLocation = fleet.SrvcLocation;
                fleetModel.CourierN = fleet.CourierN;
                fleetModel.CourierAcctNbr = fleet.CourierAcctNbr;


                // These two lines read the IFTA flag in opposite ways: NO_IND gives a false
                // checkbox and keeps the account number, while any other value gives true and
                // blanks the account number.
                fleetModel.IftaNoAcctF = fleet.IftaNoAcctF == IRPSettings.NO_IND ? false : true;
                fleetModel.IftaAcctNbr = fleet.IftaNoAcctF == IRPSettings.NO_IND ? fleet.IftaAcctNbr : string.Empty;
                fleetModel.InsuranceCompany = fleet.InsuranceComName;
                fleetModel.FlFleetRin = fleet.FlFleetRin;
                fleetModel.PolicyNbr = fleet.InsurancePolicyNo;
                fleetModel.InsuranceExpiryDate = fleet.InsExpDt == DateTime.MinValue ? "" : fleet.InsExpDt.ToString(Constants.DateFormat);
                // Only NO_IND unchecks the insurance-company change box; any other stored value,
                // including blank, checks it.
                fleetModel.ChangeVehInsCom = fleet.ChangeVehInsComp == IRPSettings.NO_IND ? false : true;
                FleetDto dto = null;

                // This lookup uses the account, fleet and expiry values on `webContext`, not the
                // `fleet` argument. Only its presence matters: it feeds `isBaseJurFleetAvailable`,
                // which the name and address branch below tests for renewals.
                dto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                bool isBaseJurFleetAvailable = false;
                if (dto != null)
                {
                    isBaseJurFleetAvailable = true;
                }

                fleetModel.PhoneNumber = fleet.getPhNbr();
                fleetModel.ExtensionNumber = fleet.getExtension().Trim();
                fleetModel.FaxNo = fleet.getFaxNbr().Trim();
                fleetModel.Email = fleet.getEmailId().Trim();
                fleetModel.SrvcProviderId = fleet.getSrvcProviderId();
                EntClientDto srvcProviderVo = null;

                // This CAN is used for the CMVS customer lookup below.
                int can = _iAccountQueryService.getCan(webContext.AccountNumber);

                // A provider id of 0 means there is no service provider, so no lookup is made and
                // no error is raised.
                if (fleetModel.SrvcProviderId != 0)
                {
                    srvcProviderVo = _iCustomerQueryService.getEntClientDtoByCan(fleetModel.SrvcProviderId);
                }

                // A provider id that resolves to no client, or to a client whose status is not
                // ACTIVE_CD, adds GEN1330. This is the only error this method reports.
                if ((srvcProviderVo == null || !srvcProviderVo.clientStatus.Equals(ACTIVE_CD)) && fleetModel.SrvcProviderId != 0) //Validate service provider id
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1330));
                }

                // Reporting services are built only when the model has none, so an existing object
                // is kept as is. The provider id, POA date and POA checkbox are copied only when
                // the provider was found and is active.
                if (fleetModel.reportingServices == null)
                {
                    fleetModel.reportingServices = new Utility.Core.Models.ReportingService.ReportingServiceVM();
                    fleetModel.reportingServices.ParentPropName = IRPSettings.REPORTING_SERVICES;
                    if (srvcProviderVo != null && srvcProviderVo.clientStatus.Equals(ACTIVE_CD))
                    {
                        fleetModel.reportingServices.ServiceProviderID = fleet.SrvcProviderId.ToString();
                        fleetModel.reportingServices.PowerOfAttEffDate = fleet.PoaEffDt == DateTime.MinValue ? "" : fleet.PoaEffDt.ToString(Constants.DateFormat);
                        fleetModel.reportingServices.checkedPwrattoony = StringUtil.equalsIgnoreCase(fleet.PowerOfAttorney, IRPSettings.YES_IND);
                    }
                }


                // Power-of-attorney rows are read for the fleet's expiry year. The view model is
                // replaced only when rows exist; an empty result leaves
                // `AuthorizedRepresentatives` untouched.
                var attorneyList = _iFleetQueryService.getPwrOfAttorneys(webContext.AccountNumber, (int)webContext.FleetNumber, (int)fleet.FltExpYear, "I");
                if (attorneyList.Count > 0)
                {
                    fleetModel.AuthorizedRepresentatives = new Utility.Core.Models.PwrOfAttorney.PwrOfAttorneyVM();
                    fleetModel.AuthorizedRepresentatives.PwrOfAttorneyList = fleetModel.AuthorizedRepresentatives.SetPwrOfAttorneyList(attorneyList);
                    fleetModel.AuthorizedRepresentatives.IsViewMode = true;
                }

                bindUsdotChangeAddressToModel(fleet, fleetModel);
                fleetModel.FlCellNbr = fleet.FlCellNbr.Trim();
                fleetModel.CashOnlyF = fleet.CashOnlyF == IRPSettings.YES_IND;
                fleetModel.WyIntraStF = fleet.WyIntraStF == IRPSettings.YES_IND ? true : false;
                fleetModel.IftaMileageChk = fleet.IftaMileageChk == IRPSettings.YES_IND ? true : false;
                fleetModel.AuditFlag = fleet.AuditFlag == IRPSettings.YES_IND ? true : false;
                // The e-filer flag is compared with its own EFILER_YES_IND constant rather than
                // YES_IND.
                fleetModel.EFiller = fleet.getEFillerF() == IRPSettings.EFILER_YES_IND;

                fleetModel.CountyDistribution = fleet.SrvcLocation;
                fleetModel.NumberOfVehicle = fleet.VehicleCount != 0 ? fleet.VehicleCount.ToString() : "0";


                //Document Status Default
                fleetModel.SignaturePage = StringUtil.isNotBlank(fleetModel.SignaturePage) ? fleetModel.SignaturePage :
                                                                                             IRPSettings.DocumentStatus.OUTSTANDING;
                // Document statuses are filled only when blank, so a status already on the model
                // is kept. Renewal without credentials defaults the place-of-business
                // questionnaire to not required; every other function defaults it to outstanding.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPSettings.RENEW_WITHOUT_CREDENTIALS))
                {
                    fleetModel.PlaceofBusQuesDoc = StringUtil.isNotBlank(fleetModel.PlaceofBusQuesDoc) ? fleetModel.PlaceofBusQuesDoc :
                                                                                                          IRPSettings.DocumentStatus.NOTREQUIRED;
                }
                else
                {
                    fleetModel.PlaceofBusQuesDoc = StringUtil.isNotBlank(fleetModel.PlaceofBusQuesDoc) ? fleetModel.PlaceofBusQuesDoc :
                                                                                                          IRPSettings.DocumentStatus.OUTSTANDING;
                }

                fleetModel.BusRegDoc = StringUtil.isNotBlank(fleetModel.BusRegDoc) ? fleetModel.BusRegDoc : Constants.DocumentStatus.NOTREQUIRED;
                fleetModel.LetterofAuthDoc = StringUtil.isNotBlank(fleetModel.LetterofAuthDoc) ? fleetModel.LetterofAuthDoc :
                                                                                                 IRPSettings.DocumentStatus.NOTREQUIRED;

                // Only in async mode does a blank power-of-attorney status default to outstanding.
                if (webContext.IsAync)
                {
                    fleetModel.PowerOfAttorney = StringUtil.isNotBlank(fleetModel.PowerOfAttorney) ? fleetModel.PowerOfAttorney :
                                                                                                 IRPSettings.DocumentStatus.OUTSTANDING;
                }

                bool isChangeVehicleUsdotTin = false;
                // For confirm fleet number outside async mode, this writes YES_IND into the
                // `ChangeVehUsdotTin` field of the caller's `fleet` object. The only exception is
                // an IRP carrier with no USDOT (below 1). The check just after then reads that
                // field, so the model checkbox turns on.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.CONFIRM_FLEET_NUMBER })
                    && !webContext.IsAync)
                {
                    //if account is IRP proration can't change usdot number.
                    if (StringUtil.equalsIgnoreCase(client.carrierType, IRPSettings.IRP) && (client.usdotNo < 1))
                    {
                    }
                    else
                    {
                        fleet.ChangeVehUsdotTin = IRPSettings.YES_IND;
                    }
                }
                // Any stored value other than YES_IND (case-insensitive), including null, leaves
                // the checkbox off.
                if (fleet.ChangeVehUsdotTin != null && StringUtil.equalsIgnoreCase(fleet.ChangeVehUsdotTin, IRPSettings.YES_IND))
                {
                    isChangeVehicleUsdotTin = true;
                }
                else
                {
                    isChangeVehicleUsdotTin = false;
                }
                fleetModel.ChangeVehUsdotTin = isChangeVehicleUsdotTin;
                // The fleet's addresses by their type letter, as the fleet's save writes them (the fleet number is a key of its
                // own: "P0012" with the number found no address, and the page lost the fleet's addresses).
                string phyAddrType = "P";
                string mailAddrType = "M";
                string shipAddrType = "S";
                DateTime eff = new DateTime(fleet.getFltEffDate().Year, fleet.getFltEffDate().Month, 1);
                // Each lookup is keyed by the fleet's own account, fleet number and expiry year,
                // and each may return null. The branch below decides whether null or dead
                // addresses are passed to the mappers.
                AddressDto physicalAddressDto = _iAddressQueryService.getAddress(fleet.getAccountNbr(), phyAddrType, IRPSettings.INDIVIDUAL, fleet.getFleetNbr(), fleet.getFltExpYear());
                AddressDto mailingAddressDto = _iAddressQueryService.getAddress(fleet.getAccountNbr(), mailAddrType, IRPSettings.INDIVIDUAL, fleet.getFleetNbr(), fleet.getFltExpYear());

                AddressDto shippingAddressDto = _iAddressQueryService.getAddress(fleet.getAccountNbr(), shipAddrType, IRPSettings.INDIVIDUAL, fleet.getFleetNbr(), fleet.getFltExpYear());

                string ccCompName = "";
                string dbaCompName = "";
                // The && binds tighter than ||, so this branch runs in two cases, both only
                // outside async mode. The first is a renewal for which the `webContext` fleet
                // lookup found nothing. The second is confirm fleet number. In this branch, the
                // registrant name comes from customer data and all three addresses are mapped
                // without any dead-address check.
                if ((StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPSettings.RENEW_WITHOUT_CREDENTIALS)
                       && !isBaseJurFleetAvailable || StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPSettings.CONFIRM_FLEET_NUMBER))
                       && !webContext.IsAync)
                {
                    // When common customer is allowed, the name comes from CMVS using the CAN read
                    // above. The ref arguments receive the customer, address list, individual
                    // response and organisation response.
                    if (Constants.IsCommonCustomerAllowed)
                    {
                        CmvsCustomerDto interfaceCmvsCustomer = null;
                        List<CmvsMvCustAddrDto> interfaceCmvsMvCustAddrList = null;
                        CmvsCustomerIndividualResponseDto interfaceCmvsCustomerIndividualResponse = null;
                        CmvsCustomerOrganisationResponseDto interfaceCmvsCustomerOrganisationResponse = null;
                        bool isCustomerInterfaceFailed = false;

                        isCustomerInterfaceFailed = _iSupplementQueryService.GetCustomerInformationFromCMVS(can, webContext.ToSessionContext(), ref interfaceCmvsCustomer, ref interfaceCmvsMvCustAddrList, ref interfaceCmvsCustomerIndividualResponse, ref interfaceCmvsCustomerOrganisationResponse);

                        // Names are built only when the call returns true. Otherwise,
                        // `RegistrantName` keeps whatever value the model already had.
                        if (isCustomerInterfaceFailed)
                        {
                            string ccName = string.Empty;
                            string dbaName = string.Empty;
                            // A business customer with an organisation response uses its business
                            // and DBA names. Every other case builds the name from the individual
                            // response.
                            if (StringUtil.equalsIgnoreCase(interfaceCmvsCustomer.CustType, IRPSettings.BUSINESS) && StringUtil.IsNotNull(interfaceCmvsCustomerOrganisationResponse))
                            {
                                ccName = StringUtil.trimToEmpty(interfaceCmvsCustomerOrganisationResponse.BusName);
                                dbaName = StringUtil.trimToEmpty(interfaceCmvsCustomerOrganisationResponse.DbaName);
                            }
                            else
                            {
                                // Blank parts are skipped, and non-blank ones are joined with
                                // single spaces. For example, first "X", middle blank and last "Y"
                                // give "X Y", and the DBA name takes the same value.
                                if (StringUtil.isNotBlank(interfaceCmvsCustomerIndividualResponse.FirstName))
                                {
                                    ccName = interfaceCmvsCustomerIndividualResponse.FirstName;
                                }

                                if (StringUtil.isNotBlank(interfaceCmvsCustomerIndividualResponse.MidName))
                                {
                                    ccName = ccName + (StringUtil.isNotBlank(ccName) ? " " : string.Empty) + interfaceCmvsCustomerIndividualResponse.MidName;
                                }

                                if (StringUtil.isNotBlank(interfaceCmvsCustomerIndividualResponse.LastName))
                                {
                                    ccName = ccName + (StringUtil.isNotBlank(ccName) ? " " : string.Empty) + interfaceCmvsCustomerIndividualResponse.LastName;
                                }

                                dbaName = ccName;
                            }

                            // Both names are cut to their first 55 characters.
                            if (ccName.Length > 55)
                            {
                                ccName = ccName.Substring(0, 55);
                            }

                            if (dbaName.Length > 55)
                            {
                                dbaName = dbaName.Substring(0, 55);
                            }

                            // Both branches assign the CMVS name. The only difference is that a
                            // case-insensitive mismatch with the stored registrant name stores the
                            // trimmed form.
                            if (!StringUtil.equalsIgnoreCase(fleet.RegistrantName, ccName))
                            {
                                fleetModel.RegistrantName = ccName.Trim();
                            }
                            else
                            {
                                fleetModel.RegistrantName = ccName;
                            }
                        }
                    }
                    else
                    {
                        // Without CMVS, the company name comes from the client's business record.
                        // If that record is null, the name stays empty.
                        if (client.bussClient != null) { ccCompName = client.bussClient.getBusName().Trim(); }
                        dbaCompName = client.bussClient != null ? client.bussClient.dbaName.Trim() : string.Empty;
                        if (!fleet.RegistrantName.Trim().Equals(ccCompName.Trim()))
                        {
                            fleetModel.RegistrantName = ccCompName.Trim();
                        }
                        else
                        {
                            fleetModel.RegistrantName = ccCompName;
                        }
                    }
                    AddressDtoToPhysicalAddressModel(physicalAddressDto, fleetModel);
                    AddressDtoToMailingAddressModel(mailingAddressDto, fleetModel);
                    AddressDtoToShippingAddressModel(shippingAddressDto, fleetModel);
                }
                else
                {
                    // Outside the branch above, the stored fleet name and DBA are used, and a null
                    // value becomes an empty string.
                    ccCompName = fleet.RegistrantName != null ? fleet.RegistrantName.Trim() : string.Empty;
                    fleetModel.RegistrantName = ccCompName;
                    fleetModel.DBA = fleet.DBA != null ? fleet.DBA.Trim() : string.Empty;

                    // Each address is mapped only when it exists and is not marked as a dead
                    // address.
                    if (physicalAddressDto != null && !StringUtil.equalsIgnoreCase(physicalAddressDto.ValidAddressInd, IRPSettings.DEAD_ADDRESS_IND))
                    {
                        AddressDtoToPhysicalAddressModel(physicalAddressDto, fleetModel);
                    }
                    if (mailingAddressDto != null && !StringUtil.equalsIgnoreCase(mailingAddressDto.ValidAddressInd, IRPSettings.DEAD_ADDRESS_IND))
                    {
                        AddressDtoToMailingAddressModel(mailingAddressDto, fleetModel);
                    }
                    if (shippingAddressDto != null && !StringUtil.equalsIgnoreCase(shippingAddressDto.ValidAddressInd, IRPSettings.DEAD_ADDRESS_IND))
                    {
                        AddressDtoToShippingAddressModel(shippingAddressDto, fleetModel);
                    }

                    // A dead mailing address replaces every mailing entry in `Addressess` with a
                    // blank AddressVM. Only the type and index are kept, so the jurisdiction list
                    // and parent property name are dropped.
                    if (mailingAddressDto != null && StringUtil.equalsIgnoreCase(mailingAddressDto.ValidAddressInd, IRPSettings.DEAD_ADDRESS_IND))
                    {
                        for (int j = 0; j < fleetModel.Addressess.Count(); j++)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetModel.Addressess[j].AddressType, IRPSettings.MAILING_ADDRESS))
                            {
                                fleetModel.Addressess[j] = new AddressVM { AddressType = IRPSettings.MAILING_ADDRESS, index = fleetModel.Addressess[j].index };
                            }
                        }
                    }
                    // A missing mailing address also blanks the mailing entries. Unlike the dead
                    // case, it keeps the jurisdiction list, parent property name and
                    // non-deliverable flag.
                    if (mailingAddressDto == null)
                    {
                        for (int j = 0; j < fleetModel.Addressess.Count(); j++)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetModel.Addressess[j].AddressType, IRPSettings.MAILING_ADDRESS))
                            {
                                fleetModel.Addressess[j] = new AddressVM
                                {
                                    AddressType = IRPSettings.MAILING_ADDRESS,
                                    index = fleetModel.Addressess[j].index,
                                    JurList = fleetModel.Addressess[j].JurList,
                                    ParentPropertyName = fleetModel.Addressess[j].ParentPropertyName,
                                    IsNonDeliverableAddr = fleetModel.Addressess[j].IsNonDeliverableAddr

                                };
                            }
                        }
                    }

                    // A dead shipping address is blanked the same way as a dead mailing address. A
                    // missing shipping address, or a dead physical one, leaves the existing entry
                    // as it is.
                    if (shippingAddressDto != null && StringUtil.equalsIgnoreCase(shippingAddressDto.ValidAddressInd, IRPSettings.DEAD_ADDRESS_IND))
                    {
                        for (int j = 0; j < fleetModel.Addressess.Count(); j++)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetModel.Addressess[j].AddressType, IRPSettings.SHIPPING_ADDRESS))
                            {
                                fleetModel.Addressess[j] = new AddressVM { AddressType = IRPSettings.SHIPPING_ADDRESS, index = fleetModel.Addressess[j].index };
                            }
                        }
                    }

                }

                // For a Missouri base jurisdiction outside async mode, the client's business name
                // and DBA override whatever the steps above chose, because this runs after them.
                if (StringUtil.equalsIgnoreCase(IRPSettings.UtilSettings.BaseJuris, IRPSettings.MissouriJuris) && !webContext.IsAync)
                {
                    fleetModel.RegistrantName = client.bussClient.BussName;
                    fleetModel.DBA = client.bussClient.dbaName;
                    fleetModel.setFleetModel(client);
                }
                BindCommentGrid(fleetModel);

                // Document relations are read for the current fleet expiry year and passed to
                // FillDocumentSection after the renewal step below.
                List<McsDocumentRelIrpDto> McsDocRelList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, 0, webContext.FleetExpCcYy, webContext.FleetExpMm, IRPSettings.FLEET);

                // On renewal, documents from the old expiry year are also read, but only IRP31
                // rows are used. Each one's document status goes into `IRP31`, so if there are
                // several, the last one in the list wins.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPSettings.RENEW_WITHOUT_CREDENTIALS))
                {
                    //get the documents based on the old fleet exp year searched.
                    List<McsDocumentRelIrpDto> McsDocRelList1 = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, 0, webContext.OldFleetExpCcYy, webContext.FleetExpMm, IRPSettings.FLEET);
                    //filter the IRP31 documents
                    foreach (McsDocumentRelIrpDto docRel in McsDocRelList1)
                    {
                        if (StringUtil.equalsIgnoreCase(docRel.DocType, "IRP31"))
                        {
                            //get the document doc status indicator for the particular doc id
                            var docs = _iDocumentQueryService.getMcsDocumentDto(docRel.DocNbr);

                            //set the IRP31 to the field that holds the IRP31 empty flag from the document on the requested fleet year
                            fleetModel.IRP31 = docs.DocStatInd;
                        }
                    }
                }
                FillDocumentSection(McsDocRelList, fleetModel);

                // The supplement is read with a supplement number of zero, and its three flags are
                // copied only when that supplement exists.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.RENEW_WITHOUT_CREDENTIALS }) && Constants.IsSkipDocumentFromRenewalSearch)
                {
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, (short)0);
                    if (supplementDto != null)
                    {
                        fleetModel.SafetyResponsibilityForm = supplementDto.LeaseContractF;
                        fleetModel.OwnerPermissionToRegister = supplementDto.InsuranceDocument;
                        fleetModel.HVUTForm2290 = supplementDto.FedVehUseTaxF;
                    }
                }
            }
            // The same list created at the start is returned; it is empty unless the service
            // provider check failed.
            return mcsErrors;
        }

        /// <summary>
        /// Call UCR through CVIEW.
        /// </summary>
        /// <param name="mcsErrors">AppErrors - error list.</param>
        /// <returns>AppErrors - error list.</returns>
        protected AppErrors callCVIEWForUCRAndMCS150(AppErrors mcsErrors, FleetModel model)
        {
            // Blank text gives DateTime.MinValue; otherwise the model's expiry text is parsed.
            DateTime fltExpDate = StringUtil.isBlank(model.FltExpDate) ? DateTime.MinValue : StringUtil.ConvertToDateTime(model.FltExpDate);
            // Without a USDOT number, no UCR call is made and the list comes back unchanged.
            if (StringUtil.isNotBlank(model.UsdotNbr))
            {
                // Non-numeric text converts to 0, which skips the UCR check. Values above
                // int.MaxValue throw OverflowException.
                int usdotNumber = (model.UsdotNbr.Trim().Equals(string.Empty)) ? 0 : StringUtil.ConvertToInt(model.UsdotNbr.Trim());

                // The UCR check runs only for add fleet, add account carrier and renew, and never
                // for trailer fleets. It relies on `IsTrailerFleet` having been set on
                // `webContext` by FillMainPnl.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPSettings.ADD_FLEET, IRPSettings.ADD_ACCOUNT_CARRIER, IRPSettings.RENEW_WITHOUT_CREDENTIALS })
                    && !webContext.IsTrailerFleet)
                {
                    if ((usdotNumber > 0))
                    {
                        // The parameters are positional: USDOT, fleet expiry year, the IRP code
                        // and the office id, in that order.
                        IList<string> inputList = new List<string> { usdotNumber.ToString(),
                                                                     webContext.FleetExpCcYy.ToString(),
                                                                     IRPSettings.IRP,
                                                                     webContext.OfficeId };
                        var input = new UICInput
                        {
                            ParameterDto = inputList.ToList(),
                            InterfaceName = Constants.CVIEW,
                            UNAME = webContext.UserId,
                            OperationName = IRPSettings.CVIEW_CARRIER_UCR,
                            Enitity = Constants.Entity.FLEET
                        };

                        // Both settings must equal "Y", case-insensitive. Otherwise, the USDOT is
                        // never sent, and `UCRInd` and the error list stay as they were.
                        if (StringUtil.equalsIgnoreCase("Y", Constants.UtilSettings.IsCVIEWPrismAvailable)
                            && StringUtil.equalsIgnoreCase("Y", Constants.UtilSettings.IsUCRValidation))
                        {
                            var ucrOutput = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());
                            // A null response adds IRPFLT111 with the USDOT number inserted into
                            // the message, passing the negated `ShowWarningForUCR` setting.
                            // `UCRInd` is left unchanged.
                            if (ucrOutput == null)
                            {
                                mcsErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT111), usdotNumber), !Constants.ShowWarningForUCR));
                            }
                            else if (ucrOutput != null)
                            {
                                if (ucrOutput.Status != null)
                                {
                                    // Status NO_IND sets `UCRInd` to NO_IND. The unpaid-UCR
                                    // override error GEN6006 is added only when the response
                                    // carries no errors of its own. Any other non-null status sets
                                    // YES_IND, and a null status leaves `UCRInd` alone.
                                    if (StringUtil.equalsIgnoreCase(ucrOutput.Status, IRPSettings.NO_IND))
                                    {
                                        if (AppUtil.extractErrors(ucrOutput.AppErrors) == null
                                            && AppUtil.extractString(ucrOutput.AppErrors) == null)
                                        {
                                            mcsErrors.addAppError(new AppError(IRPSettings.OVERRIDE_UCR_UNPAID_CODE, Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6006).getMessage(), !Constants.ShowWarningForUCR, !Constants.ShowWarningForUCR, webContext.IsInternal));
                                        }

                                        model.UCRInd = IRPSettings.NO_IND;
                                    }
                                    else
                                    {
                                        model.UCRInd = IRPSettings.YES_IND;
                                    }
                                }
                                // Errors returned by CVIEW are passed on whatever the status was,
                                // so a NO_IND response with errors reports those errors instead of
                                // GEN6006.
                                if (AppUtil.extractErrors(ucrOutput.AppErrors) != null || StringUtil.isNotBlank(AppUtil.extractString(ucrOutput.AppErrors)))
                                {
                                    // For internal users when UCR problems are not shown as
                                    // warnings, each CVIEW error is marked overridable. It is then
                                    // re-added under the UCR override code with its own message.
                                    // All other users get the CVIEW errors copied as they are.
                                    if (webContext.IsInternal && !Constants.ShowWarningForUCR)
                                    {
                                        foreach (AppError appError in ucrOutput.AppErrors.IrpError)
                                        {
                                            appError.IsOverridable = true;
                                            mcsErrors.addAppError(new AppError(IRPSettings.OVERRIDE_UCR_UNPAID_CODE, appError.getMessage(), false, true, webContext.IsInternal));
                                        }
                                    }
                                    else
                                        mcsErrors.addAppErrors(ucrOutput.AppErrors);
                                }
                            }
                        }
                    }
                }
            }
            // The list passed in is returned with any UCR errors appended, so the caller can chain
            // it with errors from FillMainPnl.
            return mcsErrors;
        }
        #endregion Private Methods
    }
}
