/*
 * Keeps local vehicle, registrant and owner-address rows in line with an LCS vehicle record, and
 * picks the next step of credential assignment for a supplement. The sync writes a "B"
 * transaction-log entry before each table update and an "A" entry after it, all under the one
 * transaction id taken from the vehicle supplement. The next-step logic reads account, fleet,
 * expiry and supplement numbers plus counters from webContext. It then shows a failed vehicle
 * again, shows the next pending credential record, or closes out the supplement. It also compares
 * plate, permit and sticker against LCS, and compares two DTOs property by property through
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.CredentialAssignment;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// Copies colour, status and brand onto the vehicle, then owner name, operating-as and RIN
        /// onto the registrant, then the physical and mailing addresses. Each value is replaced
        /// only when it differs ignoring case, so "abc" over "ABC" leaves the stored value alone. A
        /// null LCS value is stored as an empty string. Each row is saved right after it is
        /// changed, so a failure partway leaves the earlier tables already updated.
        /// </summary>
        private void updateVehicleInfoFromLCS(VehicleDto vehDto, RegistrantDto regDto, VehicleSupplementDto vehSuppDto, LcsVehicleDto lcsVehDto)
        {
            logger.info("Entering CredentialAssignment.updateVehicleInfoFromLCS");
            // Set before the first log call so that every before and after entry written by this
            // method carries the same transaction id.
            webContext.TransectionId = vehSuppDto.SrvcTransId;
            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString() , vehDto.getString());


            if (!StringUtil.equalsIgnoreCase(vehDto.Color, lcsVehDto.Colour)) { vehDto.Color = lcsVehDto.Colour != null ? lcsVehDto.Colour : ""; }
            if (!StringUtil.equalsIgnoreCase(vehDto.LcsVehicleStatus, lcsVehDto.Status)) { vehDto.LcsVehicleStatus = lcsVehDto.Status != null ? lcsVehDto.Status : ""; }
            if (!StringUtil.equalsIgnoreCase(vehDto.LcsVehicleBrand, lcsVehDto.Brand)) { vehDto.LcsVehicleBrand = lcsVehDto.Brand != null ? lcsVehDto.Brand : ""; }
            vehDto.LastUpdUserId = webContext.UserId;
            // The audit fields are stamped on every call, even when no LCS value differed, so the
            // vehicle row is always rewritten.
            vehDto.LastUpdTs = System.DateTime.Now;
            vehDto.OfficeId = webContext.OfficeId;
            _iVehicleCommandService.updateVehicle(vehDto);
            // The registrant's before entry is logged from this fresh database read, not from the
            // regDto argument, which may already hold unsaved changes.
            RegistrantDto currentRegDto = _registrantDao.fetchRegistrantDetails(regDto.RegID);
            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), vehDto.getString());

            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG, "U", "B", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), currentRegDto.getString());

            if (!StringUtil.equalsIgnoreCase(regDto.OwnerName, lcsVehDto.RegInfo.Name)) { regDto.OwnerName = lcsVehDto.RegInfo.Name != null ? lcsVehDto.RegInfo.Name : ""; }
            if (!StringUtil.equalsIgnoreCase(regDto.OperatingAs, lcsVehDto.RegInfo.OperatingAs)) { regDto.OperatingAs = lcsVehDto.RegInfo.OperatingAs != null ? lcsVehDto.RegInfo.OperatingAs : ""; }
            // The comparison is on text, so an LCS Rin with a leading zero counts as different
            // even when it is the same number, and the converted value is written back.
            if (!StringUtil.equalsIgnoreCase(regDto.OwnerRin.ToString(), lcsVehDto.Rin)) { regDto.OwnerRin = StringUtil.ConvertToInt(lcsVehDto.Rin); }
            // When webContext.FuelType is "Y", plate, sticker and title numbers come from the
            // posted form rather than from LCS.
            if (webContext.FuelType == "Y")
            {
                var model = new CredentialAssignmentVM();
                // Binds the current request into a new view model and blocks until binding
                // completes; ModelState is then cleared so binding errors from this side model
                // don't show on the page.
                TryUpdateModelAsync(model).Wait();
                ModelState.Clear();
                // Each ternary gives the form value when the two differ and the equal value
                // otherwise, so the form value always ends up stored, including an empty one.
                regDto.PlateNbr = model.PlateNo != regDto.PlateNbr ? model.PlateNo : regDto.PlateNbr;
                regDto.StkrNbr = model.StickerNo != regDto.StkrNbr ? model.StickerNo : regDto.StkrNbr;
                regDto.TitleNo = model.PermitNo != regDto.TitleNo ? model.PermitNo : regDto.TitleNo;
            }
            regDto.LastUpdTs = System.DateTime.Now;
            regDto.LastUpdUserId = webContext.UserId;
            regDto.OfficeId = webContext.OfficeId;
            _registrantDao.updateRegistrant(regDto);
            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG, "U", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), regDto.getString());


            // "P" and "M" select the physical and mailing address rows; either can be null when
            // the registrant has no row of that type.
            McsIrRegOwnerAddrDto ownerRegAddr = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", regDto.RegID);
            McsIrRegOwnerAddrDto ownerRegMailAddr = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", regDto.RegID);

            Dictionary<string, string> lcsPhysicalAddress = new Dictionary<string, string>();
            // The parser's result is read by the keys "City", "Jur" and "Country"; a key that is
            // absent leaves the matching local at string.Empty.
            lcsPhysicalAddress = _serviceUtil.addressParsing(lcsVehDto.RegInfo.City, "", lcsVehDto.RegInfo.Jur);

            string lcsPCity = string.Empty;
            string lcsPJur = string.Empty;
            string lcsPCountry = string.Empty;

            if (lcsPhysicalAddress.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in lcsPhysicalAddress)
                {
                    if (kvp.Key.Equals("City")) { lcsPCity = kvp.Value; }
                    if (kvp.Key.Equals("Jur")) { lcsPJur = kvp.Value; }
                    if (kvp.Key.Equals("Country")) { lcsPCountry = kvp.Value; }
                }
            }

            // A physical address row is only updated when one exists; no physical row is ever
            // created here.
            if (ownerRegAddr != null)
            {
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), ownerRegAddr.getString());
                // Street and postal code come straight from RegInfo, while city and jurisdiction
                // come from the parsed values.
                if (!StringUtil.equalsIgnoreCase(ownerRegAddr.AddrLine1, lcsVehDto.RegInfo.AddrLine1)) { ownerRegAddr.AddrLine1 = lcsVehDto.RegInfo.AddrLine1 != null ? lcsVehDto.RegInfo.AddrLine1 : ""; }
                if (!StringUtil.equalsIgnoreCase(ownerRegAddr.City, lcsPCity)) { ownerRegAddr.City = lcsPCity != null ? lcsPCity : ""; }
                if (!StringUtil.equalsIgnoreCase(ownerRegAddr.Zip, lcsVehDto.RegInfo.PostalCode)) { ownerRegAddr.Zip = lcsVehDto.RegInfo.PostalCode != null ? lcsVehDto.RegInfo.PostalCode : ""; }
                if (!StringUtil.equalsIgnoreCase(ownerRegAddr.Jur, lcsPJur)) { ownerRegAddr.Jur = lcsPJur != null ? lcsPJur : ""; }
                ownerRegAddr.LastUpdTs = System.DateTime.Now;
                ownerRegAddr.LastUpdUserid = webContext.UserId;
                ownerRegAddr.OfficeId = webContext.OfficeId;
                _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(ownerRegAddr);
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), ownerRegAddr.getString());

            }

            Dictionary<string, string> lcsMailAddress = new Dictionary<string, string>();
            // Mailing city and jurisdiction go through the same parser as the physical ones, with
            // the same key names.
            lcsMailAddress = _serviceUtil.addressParsing(lcsVehDto.RegInfo.MailCity, "", lcsVehDto.RegInfo.MailJur);
            string lcsMCity = string.Empty;
            string lcsMJur = string.Empty;
            string lcsMCountry = string.Empty;
            if (lcsMailAddress.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in lcsMailAddress)
                {
                    if (kvp.Key.Equals("City")) { lcsMCity = kvp.Value; }
                    if (kvp.Key.Equals("Jur")) { lcsMJur = kvp.Value; }
                    if (kvp.Key.Equals("Country")) { lcsMCountry = kvp.Value; }
                }
            }
            // An existing mailing row is rewritten through setMailingAddress, which also clears
            // fields whose LCS value is null.
            if (ownerRegMailAddr != null)
            {
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), ownerRegMailAddr.getString());
                ownerRegMailAddr = setMailingAddress(lcsVehDto, lcsMCity, lcsMJur, lcsMCountry, ownerRegMailAddr);
                _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(ownerRegMailAddr);
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), ownerRegMailAddr.getString());
            }
            else if (ownerRegMailAddr == null && !(lcsVehDto.RegInfo.MailAddrLine1 == null && !StringUtil.isNotBlank(lcsMCity) && !StringUtil.isNotBlank(lcsVehDto.RegInfo.MailPostalCode) && !StringUtil.isNotBlank(lcsMJur) && !StringUtil.isNotBlank(lcsMCountry)))
            {
                // A new mailing row is inserted only when none exists and LCS supplies at least
                // one mailing part: a non-null first line, or a non-blank city, postal code,
                // jurisdiction or country. Columns that setMailingAddress does not touch get empty
                // or zero defaults first. RegId is set last. Only an insert "A" entry is logged,
                // since there is no before image.
                ownerRegMailAddr = new McsIrRegOwnerAddrDto();
                ownerRegMailAddr.AddressType = "M";
                ownerRegMailAddr.AddrLine2 = string.Empty;
                ownerRegMailAddr.CityCd = "";
                ownerRegMailAddr.ZipDpbc = 0;
                ownerRegMailAddr.Cnty = "";
                ownerRegMailAddr.CntyCd = "";
                ownerRegMailAddr.Country = string.Empty;
                ownerRegMailAddr = setMailingAddress(lcsVehDto, lcsMCity, lcsMJur, lcsMCountry, ownerRegMailAddr);
                ownerRegMailAddr.RegId = regDto.RegID;
                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerRegMailAddr);
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), ownerRegMailAddr.getString());
            }
            logger.info("Exiting CredentialAssignment.updateVehicleInfoFromLCS");

        }

        /// <summary>
        /// Returns false only when the model's plate, permit and sticker all equal the LCS plate,
        /// permit and validation tag ignoring case; any single mismatch returns true. The model is
        /// passed by ref but is not changed.
        /// </summary>
        private bool checkforE12_E13CallRequired(LcsVehicleDto lcsVehDto, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.checkforE12_E13CallRequired");
            bool isRequired = true;
            // For example, model plate "ab12" against LCS plate "AB12", with matching permit and
            // sticker, gives false.
            if (StringUtil.equalsIgnoreCase(model.PlateNo, lcsVehDto.LcsPlateInfo.Plate) && StringUtil.equalsIgnoreCase(model.PermitNo, lcsVehDto.LcsPlateInfo.Permit) && StringUtil.equalsIgnoreCase(model.StickerNo, lcsVehDto.LcsPlateInfo.ValTag)) { isRequired = false; }
            logger.info("Exiting CredentialAssignment.checkforE12_E13CallRequired");
            return isRequired;
        }
        /// <summary>
        /// Changes the given address object in place and returns that same instance. For each of
        /// the five fields, a non-null value that differs ignoring case replaces the stored one,
        /// and a null value clears the field to empty. A value equal ignoring case is left as
        /// stored. The audit fields are stamped on every call.
        /// </summary>
        private McsIrRegOwnerAddrDto setMailingAddress(LcsVehicleDto lcsVehDto, string lcsMCity, string lcsMJur, string lcsMCountry, McsIrRegOwnerAddrDto ownerRegMailAddr)
        {
            logger.info("Entering CredentialAssignment.setMailingAddress");
            if (lcsVehDto.RegInfo.MailAddrLine1 != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.AddrLine1, lcsVehDto.RegInfo.MailAddrLine1)) { ownerRegMailAddr.AddrLine1 = lcsVehDto.RegInfo.MailAddrLine1; }
            else if (lcsVehDto.RegInfo.MailAddrLine1 == null) { ownerRegMailAddr.AddrLine1 = string.Empty; }
            if (lcsMCity != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.City, lcsMCity)) { ownerRegMailAddr.City = lcsMCity; }
            else if (lcsMCity == null) { ownerRegMailAddr.City = string.Empty; }
            if (lcsVehDto.RegInfo.MailPostalCode != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Zip, lcsVehDto.RegInfo.MailPostalCode)) { ownerRegMailAddr.Zip = lcsVehDto.RegInfo.MailPostalCode; }
            else if (lcsVehDto.RegInfo.MailPostalCode == null) { ownerRegMailAddr.Zip = string.Empty; }
            if (lcsMJur != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Jur, lcsMJur)) { ownerRegMailAddr.Jur = lcsMJur; }
            else if (lcsMJur == null) { ownerRegMailAddr.Jur = string.Empty; }
            if (lcsMCountry != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Country, lcsMCountry)) { ownerRegMailAddr.Country = lcsMCountry; }
            else if (lcsMCountry == null) { ownerRegMailAddr.Country = string.Empty; }

            ownerRegMailAddr.LastUpdTs = System.DateTime.Now;
            ownerRegMailAddr.LastUpdUserid = webContext.UserId;
            ownerRegMailAddr.OfficeId = webContext.OfficeId;
            logger.info("Exiting CredentialAssignment.setMailingAddress");
            return ownerRegMailAddr;
        }
        /// <summary>
        /// Returns the PropertyInfo of each public property of dto1 whose value differs from the
        /// same-named property of dto2, filtered by dto1's runtime type. dto2 must expose every
        /// property name that dto1 has. For a type not listed below, a differing property adds
        /// nothing.
        /// </summary>
        private IList Compare(object dto1, object dto2)
        {
            IList updatedList = new ArrayList();

            foreach (PropertyInfo item in dto1.GetType().GetProperties())
            {
                // The static object Equals treats two nulls as equal and compares boxed values
                // with their own Equals, so a string differing only by case still counts as a
                // change.
                if (!Equals(item.GetValue(dto1, null), dto2.GetType().GetProperty(item.Name).GetValue(dto2, null)))
                {
                    if (dto1 is VehicleDto)
                    {
                        // For vehicles, audit, sequence and a set of descriptive columns are
                        // ignored, and every other differing property is reported.
                        if (StringUtil.equalsIgnoreCaseOr(item.Name, "LastUpdUserId", "SequenceNo", "VehicleServiceTS", "LastUpdTs", "SharedFlag", "OfficeId", "PhoenixVehId", "CombinedAxles", "Seats", "NADAInd", "WheelBase", "WorkStationId", "ModelMakeOtherDesc"))
                        {
                            continue;
                        }
                        updatedList.Add(item);
                    }
                    else if (dto1 is RegistrantDto)
                    {
                        // For registrants only plate, SSC number, owner RIN, owner name and title
                        // number are reported.
                        if (StringUtil.equalsIgnoreCaseOr(item.Name, "PlateNbr", "SSCNbr", "OwnerRin", "OwnerName", "TitleNo"))
                        {
                            if (StringUtil.equalsIgnoreCase(item.Name, "SSCNbr"))
                            {
                                // A differing SSC number is reported only when dto1's value is not
                                // blank, so a value cleared on dto1's side is not listed as a
                                // change.
                                if (!StringUtil.isBlank((string)item.GetValue(dto1, null)))
                                {
                                    updatedList.Add(item);
                                }
                            }
                            else
                            {
                                updatedList.Add(item);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (dto1 is FleetDto)
                    {
                        // For fleets only fleet number, effective date, registrant name and office
                        // are reported.
                        if (StringUtil.equalsIgnoreCaseOr(item.Name, "FleetNbr", "FltEffDate", "RegistrantName", "OfficeId"))
                        {
                            updatedList.Add(item);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (dto1 is AddressDto)
                    {
                        // The two address types are checked against different property names,
                        // because AddressDto and McsIrRegOwnerAddrDto name their columns
                        // differently.
                        if (StringUtil.equalsIgnoreCaseOr(item.Name, "Line1", "Line2", "CityDesc", "JUR", "ZIP"))
                        {
                            updatedList.Add(item);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (dto1 is McsIrRegOwnerAddrDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(item.Name, "AddrLine1", "AddrLine2", "City", "Jur", "Zip"))
                        {
                            updatedList.Add(item);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else if (item.Name.Equals("PlateNbr") && item.GetValue(dto1, null)?.ToString() == "" && dto2.GetType().GetProperty(item.Name).GetValue(dto2, null)?.ToString() == "")
                {
                    // Reached when PlateNbr is equal on both sides; if both are empty strings the
                    // plate is still reported, so a blank plate number shows up in the result for
                    // any DTO type.
                    updatedList.Add(item);
                }
            }

            return updatedList;
        }

        /// <summary>
        /// Runs after a vehicle is handled: it blanks the entry fields, then fetches the first
        /// failed registration record and the first pending credential record for the supplement in
        /// webContext. The branches are tried in order: a failed vehicle flagged "F" in the session
        /// list, the next credential record, closing an unfinished supplement, or auto-assigning
        /// cab cards and finishing the supplement. Each of the first two needs the document check
        /// to pass.
        /// </summary>
        private void findNextVehicles(bool lcsSucessfullyUpdated, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.findNextVehicles");
            refreshControls(ref model);
            int acctNbr = webContext.AccountNumber;
            short fltNbr = webContext.FleetNumber;
            short fltExpCcyy = webContext.FleetExpCcYy;
            short fltExpMm = webContext.FleetExpMm;
            short suppNbr = webContext.SupplementNbr;

            PhxRegFailDto phxRegFailDto = _phxRegFailDao.getFirstFailPhxRegFailDto(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr);
            McsIrCredAssignDto mcsIrCredAssignDto = _mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr);

            PhxRegFailDto phxRegFailDtoCXDto = null;

            if (phxRegFailDto != null)
            {
                // Session vehicle keys have the form vehicle id "#" fleet expiry year; VehID 501
                // with FltExpYr 7 gives "501#7".
                if (webContext.ToSessionContext().getVehIDList().Any(a => a.Key.Equals(phxRegFailDto.VehID.ToString() + "#" +  phxRegFailDto.FltExpYr.ToString())))
                {
                    // Takes the first session entry whose value is "F". Its id part must be
                    // positive and its year part must equal the failed record's year before that
                    // vehicle's failure record is loaded.
                    string cxStr = (from a in webContext.ToSessionContext().getVehIDList() where a.Value.Equals("F") select a.Key).FirstOrDefault();
                    if (StringUtil.isNotBlank(cxStr))
                    {
                        string[] cxStrArray = cxStr.Split('#');

                        int vehId = StringUtil.ConvertToInt(cxStrArray[0]);

                        if (vehId > 0 && StringUtil.equals(phxRegFailDto.FltExpYr.ToString(), cxStrArray[1]))
                        {
                            phxRegFailDtoCXDto = _phxRegFailDao.getPhxRegFailDto(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr, vehId);
                        }
                    }

                }

            }


            if (phxRegFailDtoCXDto != null && _iDocumentQueryService.CheckDocumentForCredentialForVehicle(phxRegFailDtoCXDto.AccountNo, phxRegFailDtoCXDto.FleetNo, phxRegFailDtoCXDto.SuppNo, phxRegFailDtoCXDto.FltExpYr, phxRegFailDtoCXDto.FltExpM, phxRegFailDtoCXDto.VehID))
            {
                // errors is the controller's shared list filled by the panel method. Its content
                // is merged into AppErrors and, when any message or error is present, copied into
                // ModelState and cleared so it is shown once.
                fillMainPanelForLcs(phxRegFailDtoCXDto, errors, ref model);
                webContext.AppErrors.AddAppErrors(errors);
                if (StringUtil.isNotBlank(webContext.IrpMessage) || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                    webContext.AppErrors.Clear();
                }
            }
            else if (mcsIrCredAssignDto != null && _iDocumentQueryService.CheckDocumentForCredentialForVehicle(mcsIrCredAssignDto.AccountNbr, mcsIrCredAssignDto.FlNbr, mcsIrCredAssignDto.SupNbr, mcsIrCredAssignDto.FlExpCcyy, mcsIrCredAssignDto.FlExpMm, mcsIrCredAssignDto.VehId))
            {
                // The false argument is passed to fillMainPanel alongside the shared errors list
                // and the model.
                fillMainPanel(mcsIrCredAssignDto, errors, false, ref model);
                webContext.AppErrors.AddAppErrors(errors);
                if (StringUtil.isNotBlank(webContext.IrpMessage) || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                    webContext.AppErrors.Clear();
                }
            }
            else if (phxRegFailDto != null && phxRegFailDtoCXDto == null && Constants.UtilSettings.SkipLCSForCredentials != "Y")
            {

                // Reached when a failed record exists, no "F" retry record was found, neither
                // earlier branch ran, and the SkipLCSForCredentials setting is not "Y"; the
                // supplement is then closed as not successful.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr);
                bool inVoke = false;
                if (webContext.VehWithCredAssignSuccessfull > 0)
                {
                    // With a limit of 50 and a count of 50 the IRPCRED15 message is added and no
                    // print popup opens; at 49 the popup opens for the whole supplement.
                    if (StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) >= StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                    {
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED15));

                    }
                    else
                    {
                        openPopupToPrintCredentials(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, 0);//for popup
                    }
                }

                // inVoke is passed by ref, but its value afterwards is not read here.
                updateSupplementStatus(false, supplementDto, ref model, ref inVoke);
            }
            else
            {

                // Final branch: works from all vehicle rows of the supplement to decide whether
                // the supplement as a whole succeeded.
                VehicleSupplementDto[] vehicleSuppDtoArray = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr);
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbr);
                bool isSuppSucessfully = true;

                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "AXV", "VCV","XFF"))
                {
                    // For supplement types AXV, VCV and XFF, rows with service type AFF, AXF or
                    // VCF are left out of the checks below.
                    var notAXFVSrvcInd = vehicleSuppDtoArray.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AFF", "AXF","VCF")).ToList();
                    vehicleSuppDtoArray = notAXFVSrvcInd.ToArray();
                }

                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "AJU", "CVF", "CVN", "CMB"))
                {
                    // For supplement types AJU, CVF, CVN and CMB, rows with NewPlateF "N" that are
                    // not "DEV" services get a cab card assigned here without operator entry.
                    VehicleSupplementDto[] updateCabcard = vehicleSuppDtoArray.Where(a => a.NewPlateF.Equals("N") && !a.SrvcTypeInd.Equals("DEV")).ToArray();



                    for (int j = 0; j < updateCabcard.Length; j++)
                    {
                        VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(updateCabcard[j].VehID);
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(updateCabcard[j].RegId);
                        
                        PhxRegFailDto corrFLPhxRegFailDto = _phxRegFailDao.getPhxRegFailDto(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, updateCabcard[j].VehID);
                        List<McsIrCredAssignDto> mcsIrCredAssignDtoListInner = convertToMcsIrCredAssignDto(updateCabcard[j], vehicleDto, supplementDto);

                        // Only proceeds when the conversion yields exactly one record and it is a
                        // cab card; any other result skips the vehicle.
                        if (mcsIrCredAssignDtoListInner.Count == 1 && mcsIrCredAssignDtoListInner[0].DocType.Equals(CredentialDocumentTypes.CABCARD))
                        {
                            // The requested counter goes up before the insert, and the success
                            // counter only after reports are generated. The webContext keys are
                            // overwritten from the supplement so the later steps use its numbers.
                            webContext.VehRequestedForCredAssign++;
                            _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(mcsIrCredAssignDtoListInner, webContext.ToSessionContext());
                            webContext.ToSessionContext().CredentialsInserted = true;
                            webContext.AccountNumber = supplementDto.AccountNbr;
                            webContext.FleetNumber = supplementDto.FltNbr;
                            webContext.FleetExpCcYy = supplementDto.FltExpCcYy;
                            webContext.FleetExpMm = supplementDto.FltExpMm;
                            bool isFRPSupplement = _iFleetSupplementQueryService.isFRPFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                            webContext.IsFRPFleet = isFRPSupplement;
                            foreach (McsIrCredAssignDto item in mcsIrCredAssignDtoListInner)
                            {
                                // Status is set after the insert, on the same objects, so the
                                // registration update and reports below see Active while the
                                // inserted rows keep whatever status they had.
                                item.Status = CredentialDocumentStatus.Active;
                            }

                            // Rows in updateCabcard were filtered on NewPlateF "N", so this holds
                            // for each of them.
                            if (updateCabcard[j].NewPlateF.Equals("N"))
                            {
                                // A CredencialAssignment instance is resolved from the Unity
                                // container for each vehicle.
                                var credentialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                                credentialAssignment.updateRegistrationDetailsForCredentials(registrantDto, mcsIrCredAssignDtoListInner, updateCabcard[j], webContext.ToSessionContext());
                               
                                InsertSalesTaxDetails(updateCabcard[j], registrantDto, supplementDto, model);

                            }
                            webContext.SupplementNbr = supplementDto.SuppNbr;

                            generateReports(mcsIrCredAssignDtoListInner, null);

                            webContext.VehWithCredAssignSuccessfull++;
                            
                            // The vehicle's failure record, fetched before the insert, is passed
                            // on once its cab card is assigned.
                            updatePhxRegDto(corrFLPhxRegFailDto);
                        }

                    }

                }

                foreach (VehicleSupplementDto item in vehicleSuppDtoArray)
                {
                    // The supplement counts as successful only if each remaining row has NewPlateF
                    // equal to Constants.ACTIVE_CD or is a "DEV" service; an empty array leaves it
                    // true.
                    if ((!item.NewPlateF.Equals(Constants.ACTIVE_CD) && !item.SrvcTypeInd.Equals("DEV")))
                    {
                        isSuppSucessfully = false;
                    }
                }

                if (!lcsSucessfullyUpdated)
                {
                    // A failed LCS update marks the supplement unsuccessful whatever the vehicle
                    // rows show.
                    isSuppSucessfully = false;
                }

                bool invoke = false;

                updateSupplementStatus(isSuppSucessfully, supplementDto, ref model, ref invoke);
            }
            logger.info("Exiting CredentialAssignment.findNextVehicles");
        }


        /// <summary>
        /// Blanks the credential entry fields and makes VicnNo editable again. Both the
        /// readOnlyControls entry and the isVicnNoReadOnly flag are reset so that they stay in
        /// agreement.
        /// </summary>
        private void refreshControls(ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.refreshControls");
            model.PermitNo = "";
            model.StickerNo = "";
            model.VicnNo = "";
            model.SSCNo = "";
            model.MV1 = "";
            model.MV2 = "";
            readOnlyControls[_CredentialAssignmentVMHelper.cIdForController(m => m.VicnNo).ToString()] = false;
            isVicnNoReadOnly = false;
            model.PlateNo = "";
            logger.info("Exiting CredentialAssignment.refreshControls");
        }
    }
}
