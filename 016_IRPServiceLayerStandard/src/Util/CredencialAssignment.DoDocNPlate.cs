/*
 * Runs credential assignment for one supplement and then, by calling itself, for each remaining
 * invoice in the session context that resolves to a supplement. It stops early on account or fleet
 * status errors, picks the vehicles that pass the CVIEW/Prism checks, assigns plates through
 * DoPlate and carries those plates into previous and future supplements. It then queues vehicles
 * for temporary authority and cab card output, generates those reports and an optional shipping
 * document, and marks the supplement credentialed only when every success condition holds. The
 * context, totalReport and supplementDetails are shared along the chain, and only the call that
 * starts no further call prints the collected reports and adds the summary message.
 * batchCredDetail is read on entry to detect batch mode and overwritten near the end with the
 * outcome counts.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Unity;
using IRPServiceLayer.Standard.Service;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Returns the instance's errors field, not a new collection, so messages from helpers that
        /// take errors by ref and from chained calls all gather in one list. Vehicle-supplement
        /// lookups use the fields accountNo, fltNo, fltExpCcYy, fltExpMm and
        /// supNotofetchvehiclesupp, while supplement, registrant and summary lookups use the
        /// context getters, so changing one set of keys without the other makes the lookups
        /// disagree.
        /// </summary>
        public AppErrors DoDocNPlate(ref Dictionary<SupplementDto, List<string>> totalReport, ref Tuple<string, string, string, string, string, string, string> batchCredDetail, ref string supplementDetails, SessionContext context) {
            IrpTransLog irpTransLog = _irpTransLog;
            bool IsFromBatchCredentialing = false;
            // Starts true. DoPlate receives it by ref and the DEV document check near the end can
            // clear it, and it must still be true for the supplement to be marked credentialed.
            bool isIRPFleet = true;
            AppErrors statusErrors = new AppErrors();
            // Filled with vehicles flagged for a new plate, new sticker or personalised plate, and
            // passed only to the shipping document generator.
            List<int> newCredentialVehicleIds = new List<int>();
            VehicleSupplementDto[] vsDtos = null;
            // Batch mode depends on the incoming tuple alone: Items 1 to 4 must each equal "N" in
            // any case and Item5 must be blank. A chained call passes seven empty strings, which
            // fail the "N" test, so a chained call never runs in batch mode.
            if (StringUtil.equalsIgnoreCase(batchCredDetail.Item1, "N") &&
                StringUtil.equalsIgnoreCase(batchCredDetail.Item2, "N") &&
                StringUtil.equalsIgnoreCase(batchCredDetail.Item3, "N") &&
                StringUtil.equalsIgnoreCase(batchCredDetail.Item4, "N") &&
                StringUtil.isBlank(batchCredDetail.Item5)) {
                IsFromBatchCredentialing = true;
            }
            // fleetDto is used only by checkStatusErrors below.
            FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, 0, fltExpCcYy, fltExpMm);
            // The enterprise client record is passed unchanged to every DoPlate call.
            EntClientDto entity = _iEntCustomerQueryService.getEntClientDtoByCan(accountNo);
            // actualRpts collects the report files produced for this supplement and becomes its
            // entry in totalReport.
            List<string> actualRpts = new List<string>();
            List<string> outputRerportFileNames = new List<string>();
            VehicleSupplementDto vehSuppDto = new VehicleSupplementDto();
            // outputPrevSupplementDto and outputSupplementDto collect paid previous and future
            // supplements. They are updated only if this supplement reaches the success block.
            List<SupplementDto> outputPrevSupplementDto = new List<SupplementDto>();
            List<SupplementDto> outputSupplementDto = new List<SupplementDto>();
            // The supplement being processed, keyed by the context. Most later branches switch on
            // its SuppTypeInd, and it is the record updated and used as the totalReport key on
            // success.
            SupplementDto currentSupplmentDtoErrorDisplay = _supplementDao.getSupplement(StringUtil.ConvertToInt(context.getAccountNumber().ToString()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
            FleetDto fleetDtoList = _iFleetQueryService.fetchFleetDto(StringUtil.ConvertToInt(context.getAccountNumber().ToString()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
            AccountDto accountDto = _iAccountQueryService.getCANAccount(_iAccountQueryService.getCan(accountNo));
            // When the account privacy indicator is "Y", a GEN1390 message built with the
            // delinquent tax hold label is added to the status errors and so triggers the early
            // return below.
            if (StringUtil.equalsIgnoreCase(accountDto.AcPrivacyInd, "Y"))
            {
                statusErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1390), new string[] { AppResources.lblDelinquentTaxHold }), true));
            }
            // Status errors are collected apart from errors. If extractErrors finds anything, they
            // are copied into errors and the method returns before any vehicle is touched, along
            // with whatever errors already held.
            statusErrors.addAppErrors(checkStatusErrors(fleetDto));
            if (AppUtil.extractErrors(statusErrors) != null)
            {
                errors.addAppErrors(statusErrors);
                return errors;
            }
            try
            {
                try
                {
                    bool canAssign = true;
                    // The first array holds the vehicles considered for credentials and drives
                    // plate assignment. The second holds every vehicle on the supplement and is
                    // used for the suspension and previous-fleet matching.
                    VehicleSupplementDto[] subBaseVehicleSuppDetailsForCredential = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);
                    VehicleSupplementDto[] vehicleSuppAllDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentialsAllVehicles(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);
                    // Registrants of all vehicles are loaded in one array call. Those whose status
                    // matches VehicleStatus.SUSPENDED produce a single IRPVEH441 message listing
                    // their VINs, and processing still continues.
                    var vehIdInRegs = _registrantDao.fetchRegistrantDetailsArray(vehicleSuppAllDtos.Select(a => a.RegId).ToArray());
                    List<RegistrantDto> registrantsSuspended = vehIdInRegs.Where(a => StringUtil.equalsIgnoreCase(a.RegStsCd, VehicleStatus.SUSPENDED)).ToList();
                    if (registrantsSuspended != null && registrantsSuspended.Count > 0)
                    {
                        // vehicleSuppSuspendedDtos holds only the vehicles whose registrant is
                        // suspended. The renewal check further down still matches against the
                        // full set.
                        var vehicleSuppSuspendedDtos = vehicleSuppAllDtos.Where(a => registrantsSuspended.Any(b => b.RegID == a.RegId)).ToArray();
                        // VINs come from fetchNoOfVehicles, matched on both vehicle id and
                        // sequence number. For example, a suspended row with VehID 12 and SeqNo 2
                        // matches vehicle 12 sequence 2 but not vehicle 12 sequence 1.
                        var VinsWithRegStatusSuspended = _vehicleDao.fetchNoOfVehicles(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp).Where(a => vehicleSuppSuspendedDtos.Any(b => b.VehID == a.VehicleID && b.SeqNo == a.SequenceNo)).Select(a => a.VIN).ToArray();
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH441, new string[] { string.Join(",", VinsWithRegStatusSuspended) }));
                    }
                    // Excludes DEV, AXF, VCF and AFF service types. This set drives the request
                    // count and the USDOT check, while the Prism loop below excludes only AXF, VCF
                    // and AFF, so DEV vehicles can still reach plate assignment.
                    VehicleSupplementDto[] vehsuppselected = subBaseVehicleSuppDetailsForCredential.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV", "AXF", "VCF", "AFF")).ToArray();
                    // canAssign uses the unfiltered list. When that list is empty, the whole plate
                    // block is skipped and control goes straight to the report section, without
                    // the early return.
                    canAssign = subBaseVehicleSuppDetailsForCredential.Count() > 0;
                    if (vehsuppselected != null && vehsuppselected.Length > 0)
                    {
                        var regs = _registrantDao.fetchRegistrantDetailsArray(vehsuppselected.Select(a => a.RegId).ToArray()).ToList();
                        // Only registrants without a cab card issue date count as requested. For
                        // example, 5 selected vehicles with 2 already cab-carded add 3, unless the
                        // supplement type is EOU or DEV, which adds 0.
                        regs = regs.Where(a => a.CabCardIssueDate == DateTime.MinValue).ToList();
                        context.VehRequestedForCredAssign += (regs != null && regs.Count > 0 && !StringUtil.equalsIgnoreCaseOr(currentSupplmentDtoErrorDisplay.SuppTypeInd, "EOU", "DEV")) ? regs.Count : 0;
                    }

                    // Holds the vehicles that go on to plate assignment. The Prism filter below
                    // fills it, and the RWC check may remove entries from it.
                    List<VehicleSupplementDto> vehSuppDtosForPrismCheck = new List<VehicleSupplementDto>();
                    //Prism For Fast Cheking
                    errors.addAppErrors(checkIfUSDOTSafeFromCVIEW(context, vehsuppselected));

                    foreach (var item in subBaseVehicleSuppDetailsForCredential)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(item.SrvcTypeInd, "AXF", "VCF", "AFF"))
                        {
                            var regDtoForPrismCheck = _registrantDao.fetchRegistrantDetails(item.RegId);

                            // A vehicle is kept when the setting IsCVIEWPrismAvailable is "N", or
                            // its registrant was CVIEW-checked today and getCviewErrorsFromRegDto
                            // returns no errors, or the fleet is intrastate and
                            // ShowAllCviewErrorsAsWarningForIntrastate is set. For example, with
                            // Prism available and the last check yesterday, the vehicle is dropped
                            // unless the intrastate rule applies.
                            if (!(!StringUtil.equalsIgnoreCase(UtilSettings.IsCVIEWPrismAvailable, "N")
                                && (regDtoForPrismCheck.CviewCheckDt.Date != DateTime.Today.Date
                                || AppUtil.extractErrors(_iIRPCViewQueryService.getCviewErrorsFromRegDto(regDtoForPrismCheck.CviewError, ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT, context)) != null))
                                || (StringUtil.equalsIgnoreCase(fleetDtoList.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate))
                            {
                                vehSuppDtosForPrismCheck.Add(item);
                            }
                        }
                    }


                    if (StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.SuppTypeInd, "RWC"))
                    {
                        FleetDto prevFleetDto = _iFleetQueryService.fetchFleetDtoPreviousYear(currentSupplmentDtoErrorDisplay.AccountNbr, currentSupplmentDtoErrorDisplay.FltNbr, currentSupplmentDtoErrorDisplay.FltExpCcYy, currentSupplmentDtoErrorDisplay.FltExpMm);
                        List<SupplementDto> prevFleetSupps = _iSupplementQueryService.fetchSupplementBySuppByStatus(prevFleetDto.AccountNbr, prevFleetDto.FleetNbr, prevFleetDto.FltExpYear, prevFleetDto.FltExpMonth, new string[] { }, new string[] { "P", "I" });
                        List<string> commonVehiclesInPrevFleet = new List<string>();
                        foreach (var prevFltSupp in prevFleetSupps)
                        {
                            //assigning vehsupp and getting the vehid's that are also in the current fleet.
                            VehicleSupplementDto[] assignedVehsDtosInPrevSupp = _iVehicleQueryService.getVehicleSupplementFor(prevFltSupp.AccountNbr, prevFltSupp.FltNbr, prevFltSupp.FltExpCcYy, prevFltSupp.FltExpMm, prevFltSupp.SuppNbr);// Assign vehsupp in prev fleet
                            // A vehicle counts as common only when both VehID and SeqNo match a
                            // vehicle on this supplement.
                            List<int> commonVehs = assignedVehsDtosInPrevSupp.Where(a => vehicleSuppAllDtos.Any(b => b.VehID.Equals(a.VehID) && b.SeqNo == a.SeqNo)).Select(x => x.VehID).ToList(); // assigining the vehsupp ids which are existing in current and prev fleets.
                            if (commonVehs.Count > 0)
                            {
                                //getting the vins based on commonvehicle in the prev supp
                                foreach (int commonVeh in commonVehs)
                                {
                                    // The VIN is read through the current supplement's keys, so
                                    // the message lists the VIN as recorded on this supplement.
                                    var curentvdto = _vehicleDao.fetchVehicleDetails(currentSupplmentDtoErrorDisplay.AccountNbr, currentSupplmentDtoErrorDisplay.FltNbr, currentSupplmentDtoErrorDisplay.FltExpCcYy, currentSupplmentDtoErrorDisplay.FltExpMm, currentSupplmentDtoErrorDisplay.SuppNbr, commonVeh);
                                    commonVehiclesInPrevFleet.Add(curentvdto.VIN);
                                }
                                // Common vehicles are removed from plate assignment by VehID
                                // alone, so every sequence of that vehicle id is dropped.
                                vehSuppDtosForPrismCheck = vehSuppDtosForPrismCheck.Where(a => !commonVehs.Any(b => b.Equals(a.VehID))).ToList();
                            }

                        }
                        if (commonVehiclesInPrevFleet.Count > 0)
                        {
                            // One IRPPAY77 message lists all common VINs as a comma-separated
                            // string.
                            errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPPAY77), new string[] { StringUtil.getCommaSeparatedStringFromList(commonVehiclesInPrevFleet) })));
                        }
                    }
                    if (canAssign)
                    {

                        if (vehSuppDtosForPrismCheck != null && vehSuppDtosForPrismCheck.Count > 0)
                        {
                            // Counts vehicles that already have a registration issue date and need
                            // no plate work. A non-zero count produces the IRPCRED38 message after
                            // the loop.
                            int index = 0;
                            foreach (VehicleSupplementDto item in vehSuppDtosForPrismCheck)
                            {
                                if (StringUtil.equalsIgnoreCase(item.NewPlateF, "Y") || StringUtil.equalsIgnoreCase(item.NewStkrF, "Y") || StringUtil.equalsIgnoreCase(item.PersonalizedF, "Y"))
                                {
                                    newCredentialVehicleIds.Add(item.VehID);
                                }
                                RegistrantDto regTemp = _registrantDao.fetchRegistrantDetails(item.RegId);
                                VehicleDto vTemp = _vehicleDao.fetchVehicleDetails(item.VehID, item.SeqNo);
                                // First branch: the registration has never been issued. The plate
                                // is assigned and then carried into future supplements and into
                                // previous supplements of every vehicle on this supplement.
                                if (regTemp.RegIssueDate == DateTime.MinValue)
                                {
                                    errors.addAppErrors(DoPlate(item.getVehId(), item.getSeqNo(), item.getRegId(), currentSupplmentDtoErrorDisplay, entity, ref isIRPFleet));

                                    var vehExistsInFutureSupps = _vehicleSupplementDao.vehicleExistsInFutureSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, item.VehID);
                                    // vsDtos is re-fetched for each vehicle that gets a plate, so
                                    // the previous-supplement pass below runs over the whole
                                    // supplement each time.
                                    vsDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);

                                    foreach (var futureSupplementItem in vehExistsInFutureSupps)
                                    {
                                        assignplateinfuturesupp(futureSupplementItem, context);
                                    }

                                    // Because this pass runs once per plated vehicle,
                                    // outputPrevSupplementDto can receive the same paid previous
                                    // supplement more than once.
                                    foreach (VehicleSupplementDto vehSupp in vsDtos)
                                    {
                                        var vehExistsInPrevSupp = _iVehicleQueryService.vehicleExistsInPreviousSupplement(vehSupp.AccountNo, vehSupp.FleetNo, vehSupp.FltExpYr, vehSupp.FltExpM, vehSupp.SuppNo, vehSupp.VehID);

                                        foreach (var prevSupplementitems in vehExistsInPrevSupp)
                                        {
                                            assignplateinPrevSupp(prevSupplementitems);
                                        }
                                        if (vehExistsInPrevSupp.Count > 0)
                                        {
                                            var previousYearSuppPaid = fetchPaidPreviousSupplementIfAny(vehExistsInPrevSupp);
                                            if (previousYearSuppPaid.Count > 0)
                                            {
                                                outputPrevSupplementDto.AddRange(previousYearSuppPaid);
                                            }
                                        }
                                    }
                                }
                                else if ((StringUtil.isBlank(regTemp.PlateNbr) && regTemp.CabCardIssueDate == DateTime.MinValue))
                                {
                                    errors.addAppErrors(DoPlate(item.getVehId(), item.getSeqNo(), item.getRegId(), currentSupplmentDtoErrorDisplay, entity, ref isIRPFleet));

                                    var vehExistsInFutureSupps = _vehicleSupplementDao.vehicleExistsInFutureSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, item.VehID);
                                    vsDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);

                                    foreach (var futureSupplementItem in vehExistsInFutureSupps)
                                    {
                                        assignplateinfuturesupp(futureSupplementItem, context);
                                    }
                                    if (vehExistsInFutureSupps.Count > 0)
                                    {
                                        var futureYearSuppPaid = fetchPaidFutureSupplementIfAny(vehExistsInFutureSupps);
                                        if (futureYearSuppPaid.Count > 0)
                                        {
                                            outputSupplementDto.AddRange(futureYearSuppPaid);
                                        }
                                    }
                                }
                                else if (regTemp.RegIssueDate != DateTime.MinValue && item.NewPlateF != "A" && !StringUtil.equalsIgnoreCase(item.SrvcTypeInd, "DEV"))
                                {
                                    index++;
                                    logger.info("Reg Issue Date is not null for VIN: " + vTemp.VIN);
                                }
                            }
                            if (index > 0)
                            {
                                // The second argument identifies the supplement. For example,
                                // fleet 7, month 3 and supplement 12 give "Fleet No.:007", "Fleet
                                // Exp. Month:03" and "Supp. No.:012".
                                errors.addAppError(
                                    UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED38, new string[] { index.ToString(),
                                        "[Account No.:" + context.AccountNumber.ToString() + ", Fleet No.:" + context.getFleetNumber().ToString("000") + ", Fleet Exp. Year:" + context.getFleetExpCcYy().ToString() + ", Fleet Exp. Month:" + context.getFleetExpMm().ToString("00") + ", Supp. No.:" + context.getSupplementNbr().ToString("000") + "]"
                                    }));
                            }
                        }
                        else
                        {
                            // Nothing passed the filters: outside batch mode, this supplement's
                            // key is appended and the GEN1306 summary is added. GEN4301 comes
                            // first after a post-payment search.
                            if (!IsFromBatchCredentialing)
                            {
                                supplementDetails += "[Account No.:" + context.AccountNumber.ToString() + ", Fleet No.:" + context.getFleetNumber().ToString("000") + ", Fleet Exp. Year:" + context.getFleetExpCcYy().ToString()
                                    + ", Fleet Exp. Month:" + context.getFleetExpMm().ToString("00") + ", Supp. No.:" + context.getSupplementNbr().ToString("000") + "]";

                                if (context.IsFromPostPaymentSearch)
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4301"));
                                }
                                // GEN1306 takes, in order, vehicles requested, vehicles
                                // credentialed, their difference and the accumulated supplement
                                // list.
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1306, new string[] { context.VehRequestedForCredAssign.ToString(), context.VehWithCredAssignSuccessfull.ToString(), (context.VehRequestedForCredAssign - context.VehWithCredAssignSuccessfull).ToString(), supplementDetails }));
                            }
                            // This return skips reports, chaining and the batchCredDetail update,
                            // so the caller's tuple keeps the values it passed in.
                            return errors;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The outer catch wraps this again, so an exception raised here is logged
                    // twice and its message carries the prefix twice.
                    logger.fatal("Exception in CredencialAssignment.DoDocNPlate()" + e.Message, e);
                    throw new Exception("Exception in CredencialAssignment.DoDocNPlate(): " + e.Message, e);
                }
                finally
                {
                }

                // A report path left in the context is moved into this supplement's reports and
                // cleared, so a later chained call does not pick it up again.
                actualRpts.Clear();
                if (context.ReportPath != string.Empty && context.ReportPath != null)
                {
                    actualRpts.Add(context.ReportPath);
                    context.ReportPath = null;
                }

                #region Summary of Decals
                // These trailer and motor vehicle totals stay 0 unless batch mode counts them near
                // the end.
                int totalMvs = 0;
                int totalRvs = 0;
                RegistrantDto[] regDtos = _registrantDao.getRegDetails(StringUtil.ConvertToInt(context.getAccountNumber().ToString()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                // Registrants are processed in weight group order, then by unit number.
                regDtos = regDtos.OrderBy(x => x.WeightGroupNo).ThenBy(y => y.UnitNo).ToArray();

                List<PhxRegFailDto> failedRegs = _phxRegFailDao.getPhxRegFailDtoList(currentSupplmentDtoErrorDisplay.AccountNbr, currentSupplmentDtoErrorDisplay.FltNbr, currentSupplmentDtoErrorDisplay.FltExpCcYy, currentSupplmentDtoErrorDisplay.FltExpMm, (int)currentSupplmentDtoErrorDisplay.SuppNbr);
                // A failure row with a blank status or status "F" counts as an error, and any such
                // row blocks the credentialed status below.
                List<PhxRegFailDto> errorRegs = failedRegs.Where(a => StringUtil.isBlank(a.RegStatus) || a.RegStatus.Equals("F")).ToList();
                int totalVeh = regDtos.Length;
                bool canGenerateShippingDoc = false;
                // EOU supplements skip the whole queuing loop, so they queue no cab cards or
                // temporary authorities and set no shipping flag.
                if (!StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.SuppTypeInd, "EOU"))
                {
                    SupplementDto suppRenewalYearDto = _iSupplementQueryService.getNextYearRenewalSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm);

                    for (int index = 0; index < regDtos.Length; index++)
                    {
                        // The vehicle supplement is looked up by registrant vehicle id under the
                        // context keys. Registrants with no match are skipped.
                        vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(StringUtil.ConvertToInt(context.getAccountNumber().ToString()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), regDtos[index].VehicleID);
                        if (vehSuppDto != null)
                        {
                            VehicleDto veh = _vehicleDao.fetchVehicleDetails(vehSuppDto.VehID, vehSuppDto.SeqNo);
                            List<McsDocumentDto> lstVehicleDocuments = new List<McsDocumentDto>();
                            // isDocumentsCollected runs first and may add to errors through ref
                            // even when the supplement type then excludes the vehicle. A cab card
                            // is queued only when the registration is issued but the cab card is
                            // not.
                            if (isDocumentsCollected(currentSupplmentDtoErrorDisplay, vehSuppDto, ref errors)
                                && !StringUtil.equalsIgnoreCaseOr(currentSupplmentDtoErrorDisplay.SuppTypeInd, "DEV", "EOU"))
                            {
                                if (regDtos[index].RegIssueDate != DateTime.MinValue && regDtos[index].CabCardIssueDate == DateTime.MinValue)
                                {
                                    vehicleIdsToGenerateCabcards.Add(vehSuppDto.VehID);
                                }
                            }

                            // Temporary authorities are queued here only when they are not
                            // generated from the invoice, the type is not DEV or EOU, and the
                            // context header is not a documents header. A vehicle qualifies when
                            // either the vehicle or supplement flag is "Y" and the registrant
                            // lacks a TA number or TA issue date.
                            if (!Constants.IsTAGenerateFromInvoice &&
                                !StringUtil.equalsIgnoreCaseOr(currentSupplmentDtoErrorDisplay.SuppTypeInd, "DEV", "EOU") &&
                                !StringUtil.equalsIgnoreCaseOr(context.SupplementDescHeader, "Vehicle Documents", AppResources.hdrSupplementDocuments))
                            {
                                if ((StringUtil.equalsIgnoreCase(vehSuppDto.TmpAuthF, "Y")
                                    || StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.TempAuthF, "Y"))
                                    && (StringUtil.isBlank(regDtos[index].TempAuthNbr) || regDtos[index].TempAuthIssueDate == DateTime.MinValue))
                                {
                                    vehicleIdsToGenerateTears.Add(vehSuppDto.VehID);
                                }
                            }
                            // These flags are compared case-sensitively with "Y". Any one vehicle
                            // with an invoice or sticker assignment enables the shipping document
                            // when the constant allows it.
                            if ((vehSuppDto.InvAssignf == "Y" || vehSuppDto.StkrAssignF == "Y") && Constants.IsgenerateShippingDoc)
                            {
                                canGenerateShippingDoc = true;
                            }
                            // When a next-year renewal supplement exists, each vehicle's plate is
                            // also assigned in that renewal year.
                            if (suppRenewalYearDto != null)
                                this.assignPlateinRenewalYear(vehSuppDto.getVehId(), vehSuppDto.getSeqNo(), suppRenewalYearDto.FltExpCcYy);
                        }
                    }//end of for loop        
                }

                // Passed by ref to both generators, so search results stored by the tear run are
                // visible to the cab card run.
                var generatedcvieusDotSearch = new Dictionary<int, CVIEWSingleUSDOTSearch>();

                if (vehicleIdsToGenerateTears != null && vehicleIdsToGenerateTears.Count > 0)
                {
                    // assignTvr runs before the temporary authority reports are generated.
                    _iPaymentCommandService.assignTvr(context, string.Empty, string.Empty, null);
                    actualRpts.AddRange(generateTear(currentSupplmentDtoErrorDisplay, ref generatedcvieusDotSearch, ref errors, true, context));
                }
                if (vehicleIdsToGenerateCabcards != null && vehicleIdsToGenerateCabcards.Count > 0)
                {
                    // This generator is also named for setting the total credential assignment
                    // success, and its reports follow the tear reports in actualRpts.
                    actualRpts.AddRange(generateCabcardsAndSetTotalCredentialAssignmentSuccesful(currentSupplmentDtoErrorDisplay, ref generatedcvieusDotSearch, ref errors, true, context));
                }

                // A shipping document needs both the shipping flag and at least one queued cab
                // card.
                if (canGenerateShippingDoc && vehicleIdsToGenerateCabcards.Count > 0)
                {
                    // generate shipping document.
                    GenerateReport objGenerateReport = _iUnityContainer.Resolve<GenerateReport>();
                    bool IsReprint = false;
                    // The shipment date is set only the first time. The update is bracketed by
                    // before ("B") and after ("A") transaction log images of the supplement.
                    if (currentSupplmentDtoErrorDisplay.ShipmentD == DateTime.MinValue)
                    {
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, currentSupplmentDtoErrorDisplay.getString());
                        currentSupplmentDtoErrorDisplay.ShipmentD = DateTime.Today;
                        currentSupplmentDtoErrorDisplay.LastUpdTs = DateTime.Today;
                        currentSupplmentDtoErrorDisplay.LastUpdUserId = (context.UserId == null) ? "" : context.UserId;
                        currentSupplmentDtoErrorDisplay.OfficeId = context.OfficeId;
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, currentSupplmentDtoErrorDisplay.getString());
                        _supplementDao.updateSupplementFor(currentSupplmentDtoErrorDisplay);
                    }
                    if (currentSupplmentDtoErrorDisplay != null)
                    {
                        objGenerateReport.ElectronicDeliveryType = currentSupplmentDtoErrorDisplay.ElecDeliveryType;
                        objGenerateReport.ElectronicDeliveryDetails = currentSupplmentDtoErrorDisplay.RprntComment;
                    }

                    // newCredentialVehicleIds restricts the document to vehicles with a new plate,
                    // sticker or personalised plate.
                    string reportfile = objGenerateReport.generateShippingDocument(currentSupplmentDtoErrorDisplay.AccountNbr, currentSupplmentDtoErrorDisplay.FltNbr, currentSupplmentDtoErrorDisplay.FltExpCcYy, currentSupplmentDtoErrorDisplay.FltExpMm, currentSupplmentDtoErrorDisplay.SuppNbr, newCredentialVehicleIds, IsReprint, context);
                    // A blank file name means no document was produced, and nothing is added.
                    if (!StringUtil.equalsIgnoreCase(reportfile.Trim(), string.Empty))
                    {
                        actualRpts.Add(reportfile);
                    }
                }

                bool batchSuccessFul = false;
                bool chainedCall = false;

                // With plate return dates enabled on an RWC supplement, the first DEV vehicle
                // whose credential documents fail the check clears isIRPFleet and ends the scan.
                if (Constants.IsPlateReturnDate && StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.SuppTypeInd, "RWC"))
                {
                    List<VehicleSupplementDto> vehicleDevList = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, new string[] { "DEV" });
                    if (vehicleDevList != null && vehicleDevList.Count > 0)
                    {
                        foreach (var item in vehicleDevList)
                        {
                            if (!_iDocumentTrackingQueryService.checkForDocuments(accountNo, fltNo, supNotofetchvehiclesupp, fltExpCcYy, fltExpMm, "VEH", item.SrvcTypeInd, RequiredDocumentStatus.CREDENTIALS, context, ref errors, false, item.VehID, true, 0))
                            {
                                isIRPFleet = false;
                                break;
                            }
                        }
                    }
                }

                bool ismanualregexist = true;
                // For RCC supplements, any registrant without a plate number blocks the
                // credentialed status.
                List<RegistrantDto> manualplatelist = regDtos.Where(a => StringUtil.isBlank(a.PlateNbr)).ToList();
                if (StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.SuppTypeInd, "RCC") && manualplatelist.Count > 0)
                {
                    ismanualregexist = false;
                }
                // All five conditions must hold. success and itiPrintingSuccessful are instance
                // fields read here, errorRegs must be empty, and isIRPFleet may have been cleared
                // by DoPlate or the DEV check.
                if (success && isIRPFleet && itiPrintingSuccessful && (errorRegs == null || errorRegs.Count == 0) && ismanualregexist)
                {
                    batchSuccessFul = true;

                    // change the status to Cred_Assigned here.
                    currentSupplmentDtoErrorDisplay.LastUpdUserId = context.UserId;
                    currentSupplmentDtoErrorDisplay.LastUpdTs = DateTime.Now;
                    currentSupplmentDtoErrorDisplay.OfficeId = context.OfficeId;
                    currentSupplmentDtoErrorDisplay.WorkStationId = context.WorkstationId;

                    // The current supplement is updated with false as the last argument, while
                    // paid previous supplements below use true.
                    _iSupplementCommandService.updateSupplementForCredential(currentSupplmentDtoErrorDisplay, context , false);

                    // Only for base jurisdiction "MO" with the dues fee override "Y" and
                    // supplement state "C" is a supplement added to the renewal year.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO") && StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.DuesFeeOverF, "Y") && StringUtil.equalsIgnoreCase(currentSupplmentDtoErrorDisplay.SuppStateInd, "C"))
                    {
                        errors.addAppErrors(createAddSupplementToRenewalYear(currentSupplmentDtoErrorDisplay, context));
                    }

                    // Each paid previous supplement is updated and logged as PREV_SUPP_CLOSED. A
                    // supplement collected more than once is processed once per entry.
                    foreach (var item in outputPrevSupplementDto)
                    {
                        _iSupplementCommandService.updateSupplementForCredential(item, context, true);
                        _activityLog.addActivityToLog(AppUtil.getFleetAppType(context.IsIntrastateFleet), context.UserId, context.getOfficeId(), context.getWorkstationId(), string.Empty, "PREV_SUPP_CLOSED", item.AccountNbr, item.FltNbr, item.FltExpCcYy, item.FltExpMm, item.SuppNbr, 0, "C", context);
                    }
                    // Of the paid future supplements, only RCC ones are updated here.
                    foreach (var item in outputSupplementDto)
                    {
                        if (StringUtil.equalsIgnoreCase(item.SuppTypeInd, "RCC"))
                        {
                            _iSupplementCommandService.updateSupplementForCredential(item, context, false);
                        }
                    }

                    // DEV and EOU supplements get the GEN1360 message once they are credentialed.
                    if (StringUtil.equalsIgnoreCaseOr(currentSupplmentDtoErrorDisplay.SuppTypeInd, new string[] { "DEV", "EOU" }))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1360));
                    }

                    if (UtilSettings.MobileIntegration)
                    {
                        fillAlertDtoForCredentialGeneration(currentSupplmentDtoErrorDisplay, context);
                    }
                    // With the CMVS application present, the common pay record is set to status
                    // "S", with before and after transaction log images around the update.
                    if (Constants.IsCMVSAppPresent)
                    {
                        McsCommonPayDto oMcsCommonPayDto = _IMcsCommonPayQueryService.getMcsCommonPayDto(currentSupplmentDtoErrorDisplay.AccountNbr, currentSupplmentDtoErrorDisplay.InvoiceNbrInd, false, string.Empty);
                        _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_COMMON_PAY, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, oMcsCommonPayDto.getString());
                        oMcsCommonPayDto.PayStatusInd = "S";
                        oMcsCommonPayDto.LastUpdTs = DateTime.Now;
                        oMcsCommonPayDto.LastUpdUserid = context.UserId;
                        oMcsCommonPayDto.WorkstationId = context.WorkstationId;
                        oMcsCommonPayDto.OfficeId = context.OfficeId;
                        _IMcsCommonPayCommandService.updateMcsCommonPayDto(oMcsCommonPayDto);
                        _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_COMMON_PAY, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, oMcsCommonPayDto.getString());
                    }
                }

                if (actualRpts.Count > 0)
                {
                    // Dictionary.Add throws if an equal key is already present, so each supplement
                    // may be added to totalReport only once along a chain.
                    totalReport.Add(currentSupplmentDtoErrorDisplay, actualRpts);
                }
                // The invoice just processed is removed, so the list shrinks by one for each call.
                // For invoices [A, B, C] starting at A, the call for A chains to B, B chains to C,
                // and C finds an empty list and ends the chain.
                if (context.InvoiceNbrs.Contains(currentSupplmentDtoErrorDisplay.InvoiceNbrInd))
                    context.InvoiceNbrs.Remove(currentSupplmentDtoErrorDisplay.InvoiceNbrInd);
                if (context.InvoiceNbrs.Count > 0)
                {
                    SupplementDto tempSupplementDto = null;

                    // When more invoices remain, this supplement's key is appended with a trailing
                    // ", " so the next call's key follows it.
                    supplementDetails += "[Account No.:" + context.AccountNumber.ToString() + ", Fleet No.:" + context.getFleetNumber().ToString("000") + ", Fleet Exp. Year:" + context.getFleetExpCcYy().ToString() + ", Fleet Exp. Month:" + context.getFleetExpMm().ToString("00") + ", Supp. No.:" + context.getSupplementNbr().ToString("000") + "], ";

                    // The first remaining invoice that resolves to a supplement is used. Invoices
                    // that do not resolve stay in the list, and if none resolves, chainedCall
                    // stays false and this call ends the chain.
                    for (int print = 0; print < context.InvoiceNbrs.Count; print++)
                    {
                        tempSupplementDto = _supplementDao.getSupplement(context.InvoiceNbrs[print]);
                        if (tempSupplementDto != null)
                        {
                            break;
                        }
                    }

                    if (tempSupplementDto != null)
                    {
                        // The context is switched to the next supplement before a fresh instance
                        // is resolved and given Init(context). The same totalReport,
                        // supplementDetails and context are then passed on, so results build up
                        // along the chain.
                        context.AccountNumber = tempSupplementDto.AccountNbr;
                        context.setFleetNumber(tempSupplementDto.FltNbr);
                        context.setFleetExpCcYy(tempSupplementDto.FltExpCcYy);
                        context.setFleetExpMm(tempSupplementDto.FltExpMm);
                        context.setSupplementNbr(tempSupplementDto.SuppNbr);
                        context.setSupplementNbr(tempSupplementDto.SuppNbr);
                        context.setSessionNbr(tempSupplementDto.SessionNbr);
                        bool IsFRP = _iFleetSupplementQueryService.isFRPFleet(tempSupplementDto.AccountNbr, tempSupplementDto.FltNbr, tempSupplementDto.FltExpCcYy, tempSupplementDto.FltExpMm);
                        context.IsFRPFleet = IsFRP;

                        CredencialAssignment objCredencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                        objCredencialAssignment.Init(context);
                        Tuple<string, string, string, string, string, string, string> objtuple = new Tuple<string, string, string, string, string, string, string>(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                        chainedCall = true;
                        // The chained call's errors, including its summary message, are merged
                        // into this call's errors on return.
                        errors.addAppErrors(objCredencialAssignment.DoDocNPlate(ref totalReport, ref objtuple, ref supplementDetails, context));
                    }
                }
                else
                {
                    // With no further invoices, this supplement's key closes the list without a
                    // separator.
                    supplementDetails += "[Account No.:" + context.AccountNumber.ToString() + ", Fleet No.:" + context.getFleetNumber().ToString("000") + ", Fleet Exp. Year:" + context.getFleetExpCcYy().ToString() + ", Fleet Exp. Month:" + context.getFleetExpMm().ToString("00") + ", Supp. No.:" + context.getSupplementNbr().ToString("000") + "]";
                }

                // Reports are printed only in the last call of the chain, the one that makes no
                // further call. Every earlier call only adds its files to totalReport.
                if (totalReport.Count > 0 && !chainedCall)
                {
                    // Common mrnmr report
                    string commonReport = string.Empty;

                    // An empty common report name is passed, and totalReport holds every
                    // supplement's reports gathered along the chain.
                    printOrShowReports(totalReport, commonReport, ref errors, context);
                }

                // Only batch mode counts the vehicles again, classifying each as a trailer when
                // its body style is in TrailerFleetBodyTypes and as a motor vehicle otherwise.
                if (IsFromBatchCredentialing)
                {
                    var vsDtos1 = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);
                    foreach (var item in vsDtos1)
                    {
                        var vDto = _vehicleDao.fetchVehicleDetails(item.VehID, item.SeqNo);
                        if (StringUtil.equalsIgnoreCaseOr(vDto.BodyStyleInd, (Constants.TrailerFleetBodyTypes).ToArray()))
                            totalRvs++;
                        else
                            totalMvs++;
                    }
                }

                // The caller's tuple is replaced with: success "Y" or "N", requested,
                // credentialed, their difference, an empty Item5, motor vehicle total and trailer
                // total. For example, 10 requested and 8 credentialed give "2" as Item4.
                batchCredDetail = new Tuple<string, string, string, string, string, string, string>(batchSuccessFul ? "Y" : "N", context.VehRequestedForCredAssign.ToString(),
                        context.VehWithCredAssignSuccessfull.ToString(), (context.VehRequestedForCredAssign - context.VehWithCredAssignSuccessfull).ToString(), string.Empty, totalMvs.ToString(), totalRvs.ToString());

                // Only the last call of a non-batch chain adds the summary, using counters that
                // the shared context has gathered across all calls.
                if (!IsFromBatchCredentialing && !chainedCall)
                {
                    // IRPCRED37 is used when any vehicle had a print credential and adds that
                    // count before the supplement list. Otherwise GEN1306 is used as in the
                    // earlier empty case.
                    if (context.VehWithPrintCredential > 0)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED37, new string[] { context.VehRequestedForCredAssign.ToString(), context.VehWithCredAssignSuccessfull.ToString(), (context.VehRequestedForCredAssign - context.VehWithCredAssignSuccessfull).ToString(), context.VehWithPrintCredential.ToString(), supplementDetails }));
                    }
                    else
                    {
                        if (context.IsFromPostPaymentSearch)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("GEN4301"));
                        }
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1306, new string[] { context.VehRequestedForCredAssign.ToString(), context.VehWithCredAssignSuccessfull.ToString(), (context.VehRequestedForCredAssign - context.VehWithCredAssignSuccessfull).ToString(), supplementDetails }));
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CredencialAssignment.DoDocNPlate()" + e.Message, e);
                throw new Exception("Exception in CredencialAssignment.DoDocNPlate(): " + e.Message, e);
            }
            finally
            {
            }
            return errors;
        }
    }
}
