/*
 * Fills a FleetModel with the starting values for the fleet page. It loads the account's client
 * record, refreshes that record from an external customer-info call when the base jurisdiction is
 * MO and the request is not asynchronous, and copies client and webContext values into the model.
 * It then branches on webContext.IrpFunction. RWC, RNC and REI re-read the fleet, restore document
 * statuses, work out the term dates and, for RWC, run validations. Other functions either fill the
 * page from the stored fleet or set up a new fleet number with default document statuses. Problems
 * collect in the controller's errors field, are merged with webContext.AppErrors and copied into
 * ModelState at the end.
 */
using static Utility.Standard.Util.Constants;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Security.AccessControl;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Fleet;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http.Features;
using Utility.Core.Models.PwrOfAttorney;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.MCE;
using Utility.Core.Models.Address;
using Microsoft.AspNetCore.Hosting;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        #region -- default page --

        /// <summary>
        /// Changes fleetModel in place. Most document-status defaults below fill only blank or
        /// empty values, so statuses already on the model or restored from session are kept.
        /// setFleetModel, FillMainPnl and the forced assignments overwrite fields outright.
        /// </summary>
        [NonAction]
        private void setDefaultpage(FleetModel fleetModel)
        {

            // Resets the controller's warning counter at the start of every page build, so a count
            // from an earlier call is not carried into this one.
            warningCounter = 0;
            // The account number from webContext is mapped to a CAN, the account record is loaded
            // with it, and its Can keys the client lookup. The same can object is read again in
            // the new-fleet branch to fill FlCvor.
            int irpAct = _iAccountQueryService.getCan(webContext.AccountNumber);

            var can = _iAccountQueryService.getCANAccount(irpAct);
            var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can.Can);
            // Dropdowns are bound here for every path. The non-renewal branch binds them a second
            // time, after FillMainPnl or before the new-fleet defaults.
            bindAllDropDowns(fleetModel);

            // Both scan choices start as "N" on every load, whatever the posted model held.
            fleetModel.scanDocumentNowOrLater = "N";
            fleetModel.scanVehicleNowOrLater = "N";

            // Only under the MO base jurisdiction, and only when webContext.IsAync is false, is
            // the client record refreshed from the external customer service before it is copied
            // into the model.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, Constants.Jurisdictions.MO) && !this.webContext.IsAync)
            {
                var sessionContext = webContext.ToSessionContext();
                UICOutput uicInvokeServiceOutput = null;
                // The inquiry searches by the DOT search type and uses the client's OwnerRin,
                // turned into a string, as the search value.
                CustomerInfoRequestVo customerInfoRequestVo = new CustomerInfoRequestVo()
                {
                    SearchType = MCECustomerInquirySearchTypes.BY_DOT,
                    SearchValue = entClientDto.OwnerRin.ToString()
                };

                // The connector call names the "CustService" interface and its "CustomerInfo"
                // operation, and passes the current user id and the FLEET entity. The session
                // context built from webContext goes with it.
                UICInput uicInput = new UICInput
                {
                    ParameterDto = customerInfoRequestVo,
                    InterfaceName = "CustService",
                    OperationName = "CustomerInfo",
                    UNAME = webContext.UserId,
                    Enitity = Constants.Entity.FLEET
                };

                uicInvokeServiceOutput = _iUICConnectorQueryService.execute(uicInput, sessionContext);

                // The response DTO is cast to CustomerInfoResponseVo. UpdtFltDetails merges it
                // into the client record only when both objects are non-null; otherwise the stored
                // client record is used unchanged.
                var customerInfoOutput = (CustomerInfoResponseVo)uicInvokeServiceOutput.ResponseDto;
                if (customerInfoOutput != null && entClientDto != null)
                {
                    entClientDto = _iCustomerQueryService.UpdtFltDetails(customerInfoOutput, entClientDto);
                }
            }

            fleetModel.setFleetModel(entClientDto);
            fleetModel.SrvcLocation = entClientDto.OfficeId;
            var clntDto = entClientDto.address;
            //Populating the model properties.
            fleetModel.AccountNo = webContext.AccountNumber;
            // Account, location, fleet number and expiry year and month come from the session
            // context, not from the client record, so the page always shows the fleet the session
            // is working on.
            fleetModel.SrvcLocation = webContext.LocId.Trim();
            fleetModel.FleetNbr = webContext.FleetNumber.ToString();
            fleetModel.FltExpYear = webContext.FleetExpCcYy;
            fleetModel.FltExpMonth = webContext.FleetExpMm;
            // The vehicle insurance-change flag starts as true on every load.
            fleetModel.ChangeVehInsCom = true;

            // Under the WY base jurisdiction, WyIntraStF is switched on for every fleet page load.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, Constants.Jurisdictions.WY))
            {
                fleetModel.WyIntraStF = true;
            }


            // The fleet is read by account, fleet number and expiry year and month. A null result
            // means no fleet exists for that key, which the non-renewal branch below treats as a
            // new fleet.
            var fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            // A new fleet starts active, as a new account does: its page requires the status and locks it (diasableFields).
            if (fleetDto == null && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AAC", "AFL" })) fleetModel.FltStatus = Constants.ACTIVE_CD;
            // The supplement is read with the same fleet key plus the supplement number.
            // suppEffDate is set only when a supplement is found; otherwise it keeps whatever the
            // model already held.
            var supDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (supDto != null)
            {
                fleetModel.suppEffDate = StringUtil.DateToString(supDto.SuppEffDate);
            }
            // For update_fleet, a stored LastAuditDate equal to DateTime.MinValue is treated as
            // "no audit" and passed on as null, so the view gets no date instead of the minimum
            // date.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet"))
            {
                //LastAuditDate
                if (fleetDto.LastAuditDate == DateTime.MinValue)
                    fleetModel.LastAuditDate = null;
                else
                    fleetModel.LastAuditDate = fleetDto.LastAuditDate;
            }
            // Under the ID base jurisdiction, outside update_fleet, each non-null address of type
            // "P" whose first line matches the "**NO PHYSICAL ADDRESS**" marker (case-insensitive)
            // gets NoPhyAddr set. An empty or null address list skips the loop.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.Jurisdictions.ID) && (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet")) && fleetModel.Addressess != null && fleetModel.Addressess.Count > 0)
            {
                for (int i = 0; i < fleetModel.Addressess.Count; i++)
                {
                    if (fleetModel.Addressess[i] != null && StringUtil.equalsIgnoreCase(fleetModel.Addressess[i].AddressType, "P"))
                    {

                        if (StringUtil.equalsIgnoreCase(fleetModel.Addressess[i].AddrLine1, "**NO PHYSICAL ADDRESS**"))
                        {
                            fleetModel.Addressess[i].NoPhyAddr = true;
                        }
                    }
                }
            }

            // Renewal path. These comparisons are exact and case-sensitive, unlike the
            // equalsIgnoreCase checks used for the other function codes in this method.
            if (this.webContext.IrpFunction == "RWC" || this.webContext.IrpFunction == "RNC" || this.webContext.IrpFunction == "REI")
            {
                var documentStatusMap = new List<String>();
                int accountNo = webContext.AccountNumber;
                var fleetNo = webContext.FleetNumber;
                var oldFleetExpCcyy = webContext.OldFleetExpCcYy;
                var fleetExpCcyy = webContext.FleetExpCcYy;
                var supplementNo = webContext.SupplementNbr;
                var oldExpMm = webContext.OldFleetExpMm;
                var fleetExpMm = webContext.FleetExpMm;
                // The fleet is read again under the current expiry. If nothing is found, it falls
                // back to OldFleetExpCcYy and OldFleetExpMm, so a fleet still stored under its
                // previous term is found there.
                fleetDto = null;
                fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetExpCcyy, fleetExpMm);
                if (fleetDto == null)
                {
                    fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, oldFleetExpCcyy, oldExpMm);
                }
                // Every renewal load sets the shared context's SupplementStatus to "O".
                webContext.SupplementStatus = "O";
                // When IsSkipDocumentFromRenewalSearch is false, statuses stored in session are
                // copied onto the model, and a key absent from session leaves that field
                // untouched. Some keys differ from the property names: "InsauranceDocumentForFlt"
                // feeds InsuranceDocumentForFlt, and "SignPageF" feeds SignaturePage.
                if (!Constants.IsSkipDocumentFromRenewalSearch)
                {
                    if (session.Get<String>("SignPageF") != null) fleetModel.SignaturePage = session.Get<String>("SignPageF").ToString();
                    if (session.Get<String>("PwrAttorneyF") != null) fleetModel.PowerOfAttorney = session.Get<String>("PwrAttorneyF").ToString();
                    if (session.Get<String>("DesignatedAuthorityF") != null) fleetModel.DesignatedAuthority = session.Get<String>("DesignatedAuthorityF").ToString();
                    if (session.Get<String>("IRPRequirementsF") != null) fleetModel.IRPRequirementsForm = session.Get<String>("IRPRequirementsF").ToString();
                    if (session.Get<String>("StatementOfUnderF") != null) fleetModel.StatementOfUnderstanding = session.Get<String>("StatementOfUnderF").ToString();
                    if (session.Get<String>("InstallmentAgreementF") != null) fleetModel.InstallmentAgreement = session.Get<String>("InstallmentAgreementF").ToString();
                    if (session.Get<String>("DistanceCertification") != null) fleetModel.DistanceCertification = session.Get<String>("DistanceCertification").ToString();
                    if (session.Get<String>("ELDCertification") != null) fleetModel.ELDCertification = session.Get<String>("ELDCertification").ToString();
                    if (session.Get<String>("InsauranceDocumentForFlt") != null) fleetModel.InsuranceDocumentForFlt = session.Get<String>("InsauranceDocumentForFlt").ToString();
                    if (session.Get<String>("IRPSchedule") != null) fleetModel.IRPSchedule = session.Get<String>("IRPSchedule").ToString();
                    if (session.Get<String>("PropertyTax") != null) fleetModel.PropertyTax = session.Get<String>("PropertyTax").ToString();

                }
                else
                {
                    // Otherwise three statuses are read from the supplement, across differently
                    // named fields: LeaseContractF into SafetyResponsibilityForm,
                    // InsuranceDocument into OwnerPermissionToRegister, and FedVehUseTaxF into
                    // HVUTForm2290. Nothing is set when no supplement was found.
                    if (supDto != null){
                        fleetModel.SafetyResponsibilityForm = supDto.LeaseContractF;
                        fleetModel.OwnerPermissionToRegister = supDto.InsuranceDocument;
                        fleetModel.HVUTForm2290 = supDto.FedVehUseTaxF;
                    }
                }

                // For RWC these seven statuses are forced to OUTSTANDING. This also overrides
                // InsuranceDocumentForFlt, IRPSchedule and PropertyTax values restored from
                // session just above.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    fleetModel.VerificationofDOT = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.VerificationofSecretaryofState = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.ProofofPaidUCR = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.DriverlicenseofContactPerson = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.InsuranceDocumentForFlt = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.IRPSchedule = Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.PropertyTax = Constants.DocumentStatus.OUTSTANDING;

                }
                // FillMainPnl fills the main panel from the client and fleet records. Its errors
                // are appended here, while the non-renewal branch replaces the errors collection
                // with them.
                errors.addAppErrors(FillMainPnl(fleetModel, entClientDto, webContext.FleetNumber, fleetDto, null));

                // From here on, a status equal to the empty string (case-insensitive compare) gets
                // a default. PropertyTax and InstallmentAgreement default to NOTREQUIRED; the
                // others default to OUTSTANDING.
                fleetModel.CertificationofPellavel = StringUtil.equalsIgnoreCase(fleetModel.CertificationofPellavel, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.CertificationofPellavel;
                fleetModel.AgreementMaintainRecord = StringUtil.equalsIgnoreCase(fleetModel.AgreementMaintainRecord, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.AgreementMaintainRecord;
                fleetModel.IRPSchedule = StringUtil.equalsIgnoreCase(fleetModel.IRPSchedule, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.IRPSchedule;
                fleetModel.PropertyTax = StringUtil.equalsIgnoreCase(fleetModel.PropertyTax, string.Empty) ? Constants.DocumentStatus.NOTREQUIRED : fleetModel.PropertyTax;
                fleetModel.DesignatedAuthority = StringUtil.equalsIgnoreCase(fleetModel.DesignatedAuthority, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.DesignatedAuthority;
                fleetModel.IRPRequirementsForm = StringUtil.equalsIgnoreCase(fleetModel.IRPRequirementsForm, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.IRPRequirementsForm;

                if (fleetDto != null && StringUtil.equalsIgnoreCaseOr(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    fleetModel.IRPRequirementsForm = Constants.DocumentStatus.NOTREQUIRED;
                    fleetModel.StatementOfUnderstanding = Constants.DocumentStatus.NOTREQUIRED;
                }

                fleetModel.StatementOfUnderstanding = StringUtil.equalsIgnoreCase(fleetModel.StatementOfUnderstanding, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.StatementOfUnderstanding;
                fleetModel.InstallmentAgreement = StringUtil.equalsIgnoreCase(fleetModel.InstallmentAgreement, string.Empty) ? Constants.DocumentStatus.NOTREQUIRED : fleetModel.InstallmentAgreement;
                fleetModel.DistanceCertification = StringUtil.equalsIgnoreCase(fleetModel.DistanceCertification, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.DistanceCertification;
                fleetModel.ELDCertification = StringUtil.equalsIgnoreCase(fleetModel.ELDCertification, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.ELDCertification;
                fleetModel.InsuranceDocumentForFlt = StringUtil.equalsIgnoreCase(fleetModel.InsuranceDocumentForFlt, string.Empty) ? Constants.DocumentStatus.OUTSTANDING : fleetModel.InsuranceDocumentForFlt;

                // When the list is null, one empty AddressVM at index 0 is created. In either
                // branch, entry 0 gets a fresh jurisdiction list and the ParentPropertyName
                // "UsDotChangeAddress". The else branch indexes entry 0, so a non-null list must
                // already hold at least one address.
                if (fleetModel.UsDotChangeAddress == null)
                {
                    fleetModel.UsDotChangeAddress = new List<AddressVM>();
                    fleetModel.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = "UsDotChangeAddress", AddressType = "" });
                    fleetModel.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                }
                else
                {
                    fleetModel.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                    fleetModel.UsDotChangeAddress[0].ParentPropertyName = "UsDotChangeAddress";
                }

                // A stored expiry year that differs from the context's means the stored fleet
                // belongs to the earlier term. The new effective date is the day after the stored
                // expiry, and AddDays(1) rolls the last day of a month over to the first of the
                // next. The new expiry is then worked out from that date and the fleet type.
                if (fleetDto.FltExpYear != this.webContext.FleetExpCcYy)
                {
                    DateTime fltEfectiveDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay).AddDays(1);
                    DateTime expDate = _iFleetSupplementQueryService.getFleetExpiryDate(fltEfectiveDate, webContext.ToSessionContext(), fleetDto.FltType);
                    
                    fleetModel.FltEffDate = StringUtil.DateToString(fltEfectiveDate);
                    fleetModel.FltExpDate = StringUtil.DateToString(expDate);
                    // The fleet record's FltEffDate is updated as well, so the isFRPFleet check
                    // further down tests the renewal's effective date and not the stored one.
                    fleetDto.FltEffDate = fltEfectiveDate;

                    // For internal users with a reportingServices section, the power-of-attorney
                    // effective date is the later of the current time and the fleet effective
                    // date. The effective date is parsed back from its formatted string for this
                    // comparison.
                    if (fleetModel.reportingServices != null && this.webContext.IsInternal)
                    {
                        DateTime poaEffectiveDate = DateTime.Now > StringUtil.ConvertToDateTime(fleetModel.FltEffDate) ? DateTime.Now : StringUtil.ConvertToDateTime(fleetModel.FltEffDate);
                        fleetModel.reportingServices.PowerOfAttEffDate = StringUtil.DateToString(poaEffectiveDate);
                    }
                }
                else
                {
                    // Same expiry year: the stored effective date is kept, and the expiry date is
                    // built from the stored year, month and day parts.
                    var fltEfectiveDate = fleetDto.FltEffDate;
                    var expDate = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);
                    fleetModel.FltEffDate = StringUtil.DateToString(fltEfectiveDate);
                    fleetModel.FltExpDate = StringUtil.DateToString(expDate);
                }

                // RWC-only validation. Each failed check adds one application error and processing
                // continues, so several messages can be reported together.
                if (webContext.IrpFunction == "RWC")
                {
                    #region - Validation
                    // A non-trailer fleet must have at least one power unit. The count is queried
                    // with the old expiry year but the current expiry month, and a count of zero
                    // adds IRPFLT116.
                    if (!webContext.IsTrailerFleet)
                    {
                        var noPwrUnitCount1 = _iVehicleQueryService.getCountOfPowerUnitsForAJU(accountNo, fleetNo, oldFleetExpCcyy, webContext.FleetExpMm);
                        if (noPwrUnitCount1 == 0)
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT116), false));
                        }
                    }

                    // IRPFLT125 is added when the stored expiry month differs from the month of
                    // the expiry date just written to the model.
                    if (fleetDto.FltExpMonth != StringUtil.ConvertToDateTime(fleetModel.FltExpDate).Month)
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT125), false));
                    }

                    // When isFRPFleet holds for the effective date, the fleet is not a trailer
                    // fleet and the base jurisdiction is not ON, IRPFLT129 reports non-trailer
                    // fleets whose status is not "C" for two years. With 3 such fleets in the
                    // current expiry year Y and 2 in Y-1, the message arguments are "3", "Y", "2",
                    // "Y-1".
                    if (_iFleetSupplementQueryService.isFRPFleet(fleetDto.FltEffDate))
                    {
                        if (!webContext.IsTrailerFleet && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.Jurisdictions.ON))
                        {
                            var totalPrecedingYearCarrierFleetCount = 0;
                            var totalPrecedingSecondYrCarrierFltCount = 0;

                            var fleetList = _iFleetQueryService.searchFleet(accountNo, fleetExpCcyy);
                            totalPrecedingYearCarrierFleetCount = fleetList.Where(x => x.FltStatus != "C" && x.FltType != Constants.FleetTypes.Trailer).Count();

                            fleetList = _iFleetQueryService.searchFleet(accountNo, (short)(fleetExpCcyy - 1));
                            totalPrecedingSecondYrCarrierFltCount = fleetList.Where(x => x.FltStatus != "C" && x.FltType != Constants.FleetTypes.Trailer).Count();

                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT129, totalPrecedingYearCarrierFleetCount.ToString(), fleetExpCcyy.ToString(), totalPrecedingSecondYrCarrierFltCount.ToString(), (fleetExpCcyy - 1).ToString()));
                        }
                    }
                }
                #endregion
            }
            else
            {
                // Non-renewal path with an existing fleet. Assigning FillMainPnl's result replaces
                // the errors collection, which drops anything added to it earlier in this call.
                if (fleetDto != null)
                {
                    errors = FillMainPnl(fleetModel, entClientDto, webContext.FleetNumber, fleetDto, null);
                    bindAllDropDowns(fleetModel);
                }
                else
                {
                    // New fleet: the value from maxFleetNo is padded to three digits, then
                    // converted back to Int16, so webContext.FleetNumber keeps no padding and
                    // FleetNbr re-pads it. For example, 7 becomes "007", then 7, then "007".
                    bindAllDropDowns(fleetModel);
                    string strMaxNo = Convert.ToString(_iFleetQueryService.maxFleetNo(Convert.ToInt32(webContext.AccountNumber))).PadLeft(3, '0');
                    webContext.FleetNumber = Convert.ToInt16(strMaxNo);
                    // The customer id is zero-padded to twelve digits; 12345 becomes
                    // "000000012345".
                    fleetModel.GRATISCustomerId = entClientDto.GratisCustomerId.ToString().PadLeft(12, '0');
                    fleetModel.CustomerType = entClientDto.regType;
                    fleetModel.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
                    fleetModel.ContactName = entClientDto.bussClient.contactName.Trim();
                    fleetModel.RegistrantName = entClientDto.bussClient.BussName;

                    // Only client records with regType "I" get the separate name parts; other
                    // types show just the business name as the registrant.
                    if (entClientDto.regType == "I")
                    {
                        fleetModel.FirstName = entClientDto.bussClient.FirstName;
                        fleetModel.LastName = entClientDto.bussClient.LastName;
                        fleetModel.MiddleName = entClientDto.bussClient.MiddleName;
                        fleetModel.NameSuffix = entClientDto.bussClient.NameSuffix;
                    }

                    // The DBA name is trimmed when present, otherwise set to an empty string.
                    // CarrierType is shown as the code, a hyphen, and the CARRTYP description in
                    // the user's preferred language.
                    fleetModel.DBA = StringUtil.isNotEmpty(entClientDto.bussClient.dbaName) ? entClientDto.bussClient.dbaName.Trim() : string.Empty;
                    fleetModel.CarrierType = entClientDto.carrierType + "-" + _iCodeTableQueryService.getCodeTableDesc("CARRTYP", entClientDto.carrierType, webContext.UserLanguagePref);
                    fleetModel.Email = entClientDto.bussClient.emailId.Trim();
                    fleetModel.PhoneNumber = entClientDto.bussClient.busPhone.Trim();
                    fleetModel.ExtensionNumber = entClientDto.bussClient.busPhoneExt.Trim();
                    fleetModel.FlCellNbr = entClientDto.bussClient.cellNo.Trim();
                    fleetModel.FaxNo = entClientDto.bussClient.busFax.Trim();
                    // BN and TinNbr both format tin to nine digits, so 4567 becomes "000004567",
                    // and a tin of zero or less gives an empty string. UsdotNbr is empty only when
                    // the number is exactly zero.
                    fleetModel.BN = entClientDto.tin > 0 ? entClientDto.tin.ToString("000000000") : string.Empty;
                    fleetModel.FlCvor = string.Empty;
                    // FlCvor stays empty unless the account record exists and its AcParentRinInd
                    // is "C". In that case AcRin is shown padded to nine digits.
                    if (can != null)
                    {
                        if (can.AcParentRinInd == "C")
                        {
                            fleetModel.FlCvor = can.AcRin.ToString("000000000");
                        }
                    }
                    fleetModel.TinNbr = entClientDto.tin > 0 ? entClientDto.tin.ToString("000000000") : string.Empty;
                    fleetModel.UsdotNbr = entClientDto.usdotNo == 0 ? string.Empty : entClientDto.usdotNo.ToString("000000000");
                    // A new fleet starts today. Its expiry is worked out from today's date with an
                    // empty fleet type, because no fleet type is known yet.
                    fleetModel.FltEffDate = StringUtil.DateToString(DateTime.Today);
                    fleetModel.FirstOperationDate = StringUtil.DateToString(DateTime.Now);
                    var expiryDate = _iFleetSupplementQueryService.getFleetExpiryDate(DateTime.Now.Date, webContext.ToSessionContext(), "");
                    fleetModel.FltExpDate = StringUtil.DateToString(expiryDate);
                    // The IFTA mileage checkbox follows the IsIFTADistanceExists setting.
                    if (Constants.IsIFTADistanceExists)
                    {
                        fleetModel.IftaMileageChk = true;
                    }
                    else
                    {
                        fleetModel.IftaMileageChk = false;
                    }
                    // Internal users with no representatives on the model get an empty
                    // power-of-attorney section in edit mode.
                    if (fleetModel.AuthorizedRepresentatives == null && this.webContext.IsInternal)
                    {
                        fleetModel.AuthorizedRepresentatives = new Utility.Core.Models.PwrOfAttorney.PwrOfAttorneyVM();
                        fleetModel.AuthorizedRepresentatives.IsViewMode = false;
                    }
                    // Each status below is defaulted only when blank, so values already on the
                    // model survive a reload.
                    fleetModel.SignaturePage = StringUtil.isNotBlank(fleetModel.SignaturePage) ? fleetModel.SignaturePage : Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.PowerOfAttorney = StringUtil.isNotBlank(fleetModel.PowerOfAttorney) ? fleetModel.PowerOfAttorney : Constants.DocumentStatus.NOTREQUIRED;
                    fleetModel.PropertyTax = StringUtil.isNotBlank(fleetModel.PropertyTax) ? fleetModel.PropertyTax : Constants.DocumentStatus.NOTREQUIRED;
                    fleetModel.PlaceofBusQuesDoc = StringUtil.isNotBlank(fleetModel.PlaceofBusQuesDoc) ? fleetModel.PlaceofBusQuesDoc : Constants.DocumentStatus.OUTSTANDING;
                    fleetModel.BusRegDoc = StringUtil.isNotBlank(fleetModel.BusRegDoc) ? fleetModel.BusRegDoc : Constants.DocumentStatus.NOTREQUIRED;
                    fleetModel.LetterofAuthDoc = StringUtil.isNotBlank(fleetModel.LetterofAuthDoc) ? fleetModel.LetterofAuthDoc : Constants.DocumentStatus.NOTREQUIRED;


                    // For AAC, AFL and RWC most documents default to OUTSTANDING. Only
                    // InstallmentAgreement, and IRP31 for RWC, default to NOTREQUIRED.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "RWC"))
                    {
                        fleetModel.AgreementMaintainRecord = StringUtil.isNotBlank(fleetModel.AgreementMaintainRecord) ? fleetModel.AgreementMaintainRecord : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.CertificationofPellavel = StringUtil.isNotBlank(fleetModel.CertificationofPellavel) ? fleetModel.CertificationofPellavel : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.DesignatedAuthority = StringUtil.isNotBlank(fleetModel.DesignatedAuthority) ? fleetModel.DesignatedAuthority : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.IRPRequirementsForm = StringUtil.isNotBlank(fleetModel.IRPRequirementsForm) ? fleetModel.IRPRequirementsForm : Constants.DocumentStatus.OUTSTANDING;

                        if (webContext.IsIntrastateFleet || StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.Jurisdictions.MO))
                        {
                            fleetModel.IRPRequirementsForm = Constants.DocumentStatus.NOTREQUIRED;
                            fleetModel.StatementOfUnderstanding = Constants.DocumentStatus.NOTREQUIRED;
                        }

                        fleetModel.StatementOfUnderstanding = StringUtil.isNotBlank(fleetModel.StatementOfUnderstanding) ? fleetModel.StatementOfUnderstanding : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.InstallmentAgreement = StringUtil.isNotBlank(fleetModel.InstallmentAgreement) ? fleetModel.InstallmentAgreement : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.DistanceCertification = StringUtil.isNotBlank(fleetModel.DistanceCertification) ? fleetModel.DistanceCertification : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.ELDCertification = StringUtil.isNotBlank(fleetModel.ELDCertification) ? fleetModel.ELDCertification : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.VerificationofDOT = StringUtil.isNotBlank(fleetModel.VerificationofDOT) ? fleetModel.VerificationofDOT : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.VerificationofSecretaryofState = StringUtil.isNotBlank(fleetModel.VerificationofSecretaryofState) ? fleetModel.VerificationofSecretaryofState : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.InsuranceDocumentForFlt = StringUtil.isNotBlank(fleetModel.InsuranceDocumentForFlt) ? fleetModel.InsuranceDocumentForFlt : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.ProofofPaidUCR = StringUtil.isNotBlank(fleetModel.ProofofPaidUCR) ? fleetModel.ProofofPaidUCR : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.DriverlicenseofContactPerson = StringUtil.isNotBlank(fleetModel.DriverlicenseofContactPerson) ? fleetModel.DriverlicenseofContactPerson : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.IRPSchedule = StringUtil.isNotBlank(fleetModel.IRPSchedule) ? fleetModel.IRPSchedule : Constants.DocumentStatus.OUTSTANDING;

                        // IRP31 defaults to OUTSTANDING for AAC and AFL, but to NOTREQUIRED for
                        // RWC.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "AAC", "AFL" }))
                        {
                            fleetModel.IRP31 = StringUtil.isNotBlank(fleetModel.IRP31) ? fleetModel.IRP31 : Constants.DocumentStatus.OUTSTANDING;
                        }

                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "RWC" }))
                        {
                            fleetModel.IRP31 = StringUtil.isNotBlank(fleetModel.IRP31) ? fleetModel.IRP31 : Constants.DocumentStatus.NOTREQUIRED;
                        }
                    }
                    else
                    {
                        // All other functions default the signed-agreement and certification
                        // documents to NOTREQUIRED. The verification, insurance, UCR, licence and
                        // schedule documents still default to OUTSTANDING.
                        fleetModel.AgreementMaintainRecord = StringUtil.isNotBlank(fleetModel.AgreementMaintainRecord) ? fleetModel.AgreementMaintainRecord : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.CertificationofPellavel = StringUtil.isNotBlank(fleetModel.CertificationofPellavel) ? fleetModel.CertificationofPellavel : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.DesignatedAuthority = StringUtil.isNotBlank(fleetModel.DesignatedAuthority) ? fleetModel.DesignatedAuthority : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.IRPRequirementsForm = StringUtil.isNotBlank(fleetModel.IRPRequirementsForm) ? fleetModel.IRPRequirementsForm : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.StatementOfUnderstanding = StringUtil.isNotBlank(fleetModel.StatementOfUnderstanding) ? fleetModel.StatementOfUnderstanding : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.InstallmentAgreement = StringUtil.isNotBlank(fleetModel.InstallmentAgreement) ? fleetModel.InstallmentAgreement : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.DistanceCertification = StringUtil.isNotBlank(fleetModel.DistanceCertification) ? fleetModel.DistanceCertification : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.ELDCertification = StringUtil.isNotBlank(fleetModel.ELDCertification) ? fleetModel.ELDCertification : Constants.DocumentStatus.NOTREQUIRED;
                        fleetModel.VerificationofDOT = StringUtil.isNotBlank(fleetModel.VerificationofDOT) ? fleetModel.VerificationofDOT : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.VerificationofSecretaryofState = StringUtil.isNotBlank(fleetModel.VerificationofSecretaryofState) ? fleetModel.VerificationofSecretaryofState : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.InsuranceDocumentForFlt = StringUtil.isNotBlank(fleetModel.InsuranceDocumentForFlt) ? fleetModel.InsuranceDocumentForFlt : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.ProofofPaidUCR = StringUtil.isNotBlank(fleetModel.ProofofPaidUCR) ? fleetModel.ProofofPaidUCR : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.DriverlicenseofContactPerson = StringUtil.isNotBlank(fleetModel.DriverlicenseofContactPerson) ? fleetModel.DriverlicenseofContactPerson : Constants.DocumentStatus.OUTSTANDING;
                        fleetModel.IRPSchedule = StringUtil.isNotBlank(fleetModel.IRPSchedule) ? fleetModel.IRPSchedule : Constants.DocumentStatus.OUTSTANDING;
                    }
                }
            }
            // showDocument runs only when the context lists at least one document name.
            if (webContext.DocumentNameArray.Count > 0) showDocument(fleetModel);
            // True when the context's pending AppErrors hold errors or messages, or the local
            // errors collection holds errors or messages. The pending context entries are then
            // merged into errors, the combined set is copied into ModelState for the view, and the
            // context's pending list is cleared.
            if (!(AppUtil.extractErrors(webContext.AppErrors.Get()) == null && AppUtil.extractMessages(webContext.AppErrors.Get()) == null && AppUtil.extractErrors(errors) == null) || AppUtil.extractMessages(errors) != null)
            {
                errors.addAppErrors(webContext.AppErrors.Get());
                _CoreUtil.setModelErrors(errors, this.ModelState);
                if (webContext.AppErrors != null)
                {
                    webContext.AppErrors.Clear();
                }

                webContext.AppErrors.Clear();
            }
        }

        #endregion
    }
}
