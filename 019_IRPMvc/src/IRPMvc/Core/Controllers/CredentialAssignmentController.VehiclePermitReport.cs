/*
 * Decides whether a credential assignment should produce a vehicle permit report, builds the
 * sales-tax record for a vehicle supplement, and finds the next value in a numbered string. The
 * permit check compares the current supplement's weights, vehicle, registrant, owner addresses and
 * fleet addresses with an earlier snapshot. Which snapshot it uses depends on the service type and
 * supplement type: a fleet history row, the vehicle's previous supplement, or the prior expiry
 * year. Its verdict goes to generatePermitReport rather than being returned. The sales-tax builder
 * combines a vehicle-history enquiry made through the UIC connector, supplement fee rows and the
 * DTOs passed in, and records connector errors in ModelState without stopping. getNextNbr
 * increments the last digit run of a string and leaves the text around it unchanged.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Util;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Utility.Core.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using Microsoft.AspNetCore.Http;
using Serilog;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        #region "Generating Vehicle Permit Report"

        /// <summary>
        /// Sets generatePermitReport to true when the supplement changes something the permit
        /// shows, and to false otherwise. checkStatus only ever moves from false to true, and most
        /// checks run without an early exit, so each reason that fires is logged even after the
        /// verdict is settled. regDto, vehicleDto and suppDto describe the current state. The
        /// earlier state is loaded here from fleet history, a previous supplement or the prior
        /// expiry year, depending on the branch taken.
        /// </summary>
        private void CheckToGenerateVehiclePermitReport(VehicleSupplementDto vehSuppDto, RegistrantDto regDto,
            VehicleDto vehicleDto, SupplementDto suppDto)
        {
            logger.info("Entering CredentialAssignment.CheckToGenerateVehiclePermitReport");
            // Starts as false, so any path that reaches no trigger leaves the report off, for
            // example a CFF/CFN supplement with no fleet history row.
            var checkStatus = false;
            // Cleared only for an EOD or EOU correction whose operation type matches the mileage
            // constant; such a supplement skips every check below and ends with no report.
            var btnCheckToGenerateVehPermit = true;
            // Fetched for every path, but read only by the operating-as and registrant-name
            // comparisons in the CFF/CFN and RWC branches.
            var curFltDto = _iFleetQueryService.getFleet(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM);
            if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[2] { "EOD", "EOU" }))
            {
                // Loads the correction record tied to this supplement's UId so its operation type
                // can be tested.
                CorrectionDto corDto = _correctionDao.getCorDetails(suppDto.UId);
                if (StringUtil.equalsIgnoreCase(corDto.OperationType, Constants.ErrorCorrectionModule.Mileage))
                    btnCheckToGenerateVehPermit = false;
            }
            if (btnCheckToGenerateVehPermit)
            {
                // These five service types always produce a report, with no comparison at all.
                if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, new string[5] { "AVE", "AAC", "AFL", "AXT", "RTG" }))
                {
                    checkStatus = true;
                }
                else
                {
                    // CFF/CFN compare the fleet's current data with its latest fleet history
                    // entry, not with a previous vehicle supplement.
                    if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, new string[2] { "CFF", "CFN" }))
                    {
                        // Page 1 with a page size of 1 fetches only the first history row.
                        // totNoOfRecords is filled by reference but is not read afterwards.
                        int pageNbr = 1;
                        int pageSize = 1;
                        int totNoOfRecords = 0;
                        DataSet ds = _iFleetQueryService.fetchFleetHistForInquiryTree(vehSuppDto.AccountNo, (Int32)vehSuppDto.FleetNo, (Int32)vehSuppDto.FltExpYr, (Int32)vehSuppDto.FltExpM, pageNbr, pageSize, ref totNoOfRecords);
                        // With no history row there is nothing to compare, and checkStatus stays
                        // false for this branch.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The history row's service timestamp is rendered as text down to
                            // milliseconds. That text is the key getFleetHistryforInquiry uses to
                            // load the matching FleetHistDto below.
                            string strFlSrvcTs = ((DateTime)ds.Tables[0].Rows[0]["FL_SRVC_TS"]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                            // Current fleet addresses: the "P" lookup feeds the physical checks
                            // and the "M" lookup feeds the mailing checks that follow.
                            AddressDto curFlPhyAddDto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo, "P", "I", vehSuppDto.FleetNo, vehSuppDto.FltExpYr);
                            AddressDto curFlMalAddDto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo, "M", "I", vehSuppDto.FleetNo, vehSuppDto.FltExpYr);
                            FleetHistDto fltHistDto = _iFleetQueryService.getFleetHistryforInquiry(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, strFlSrvcTs);
                            // If no history DTO comes back for that timestamp, no fleet comparison
                            // runs and the result stays false.
                            if (fltHistDto != null)
                            {
                                // The previous addresses are read from address history as of the
                                // history row's last update timestamp, so they line up with the
                                // fleet snapshot being compared.
                                AddressDto preFlPhyAddDto = _iAddressQueryService.getHistAddress(vehSuppDto.AccountNo.ToString(), "I", "P", fltHistDto.getLastUpdTs(), (Int32)vehSuppDto.FleetNo, vehSuppDto.FltExpYr);
                                AddressDto preFlMalAddDto = _iAddressQueryService.getHistAddress(vehSuppDto.AccountNo.ToString(), "I", "M", fltHistDto.getLastUpdTs(), (Int32)vehSuppDto.FleetNo, vehSuppDto.FltExpYr);
                                IList phyAddrResult = new ArrayList();
                                IList jurAddrResult = new ArrayList();
                                // If both addresses exist, Compare lists their differences. If
                                // exactly one exists, the address was added or removed, and that
                                // alone triggers the report. If both are absent, nothing changed
                                // and nothing fires.
                                if (curFlPhyAddDto != null && preFlPhyAddDto != null)
                                {
                                    phyAddrResult = Compare(curFlPhyAddDto, preFlPhyAddDto);
                                }
                                else if (curFlPhyAddDto != null && preFlPhyAddDto == null || (curFlPhyAddDto == null && preFlPhyAddDto != null))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because fleet Physical address either added or deleted");
                                }
                                // Same rule for the mailing address; its differences are collected
                                // in jurAddrResult.
                                if (curFlMalAddDto != null && preFlMalAddDto != null)
                                {
                                    jurAddrResult = Compare(curFlMalAddDto, preFlMalAddDto);
                                }
                                else if (curFlMalAddDto != null && preFlMalAddDto == null || (curFlMalAddDto == null && preFlMalAddDto != null))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because fleet Mailing address either added or deleted");
                                }
                                // A non-empty Compare result means at least one field differs.
                                // getCommaSeperatedString joins its entries into the log line that
                                // records the reason.
                                if (phyAddrResult.Count > 0)
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because in fleet-Physical address following info changed.\n" + getCommaSeperatedString(phyAddrResult));
                                }
                                if (jurAddrResult.Count > 0)
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because in fleet-Mailing address following info changed.\n" + getCommaSeperatedString(jurAddrResult));
                                }
                                // Operating-as and registrant name are compared without regard to
                                // case, so a change in letter case alone does not trigger a
                                // report.
                                if (!StringUtil.equalsIgnoreCase(curFltDto.DBA, fltHistDto.Dba))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because fleet Operatig As info changed.");
                                }
                                if (!StringUtil.equalsIgnoreCase(curFltDto.RegistrantName, fltHistDto.RegistrationName))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because fleet Registrant Name info changed.");
                                }
                            }
                        }
                    }
                    else
                    {
                        // All other service types compare against the vehicle's previous
                        // supplement, looked up by account, fleet, expiry year and month, vehicle
                        // id and this supplement number.
                        var prevVehSuppDto = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehSuppDto.AccountNo,
                            vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.VehID,
                            (int)vehSuppDto.SuppNo);
                        // An EOU supplement takes the else branch even when a previous supplement
                        // exists, so it is handled like a vehicle with no previous supplement.
                        if (prevVehSuppDto != null && !StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[1] { "EOU" }))
                        {
                            // The previous registrant supplies the weight group for the previous
                            // GVW and the baseline for the registrant comparison.
                            var prevRegDto = _registrantDao.fetchRegistrantDetails(prevVehSuppDto.RegId);
                            // CWT compares only the base-jurisdiction GVW; vehicle, registrant and
                            // owner-address changes are not checked for it.
                            if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "CWT"))
                            {
                                // Each supplement's GVW is computed from its own keys and its own
                                // registrant's weight group, both for the base jurisdiction. For
                                // example, 20000 now against 18000 before triggers a report, while
                                // equal values leave checkStatus as it was.
                                int baseJuringvw =
                                _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                                    vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                    regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                                int unLadenBaseJuringvw =
                                    _iVehicleSupplementCommandSevice.getGVW(prevVehSuppDto.AccountNo,
                                        prevVehSuppDto.FleetNo, prevVehSuppDto.FltExpYr, prevVehSuppDto.FltExpM,
                                        prevVehSuppDto.SuppNo, prevRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                                if (!baseJuringvw.Equals(unLadenBaseJuringvw))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit Generated because ON Weight");
                                }
                            }
                            else
                            {
                                // Non-CWT types run the same GVW check first. A GVW difference
                                // does not stop the vehicle chain that follows, so its reasons are
                                // logged as well.
                                int baseJuringvw =
                                _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                                    vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                    regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                                int unLadenBaseJuringvw =
                                    _iVehicleSupplementCommandSevice.getGVW(prevVehSuppDto.AccountNo,
                                        prevVehSuppDto.FleetNo, prevVehSuppDto.FltExpYr, prevVehSuppDto.FltExpM,
                                        prevVehSuppDto.SuppNo, prevRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                                if (!baseJuringvw.Equals(unLadenBaseJuringvw))
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit Generated because ON Weight");
                                }
                                // Loaded by the previous supplement's vehicle id and sequence
                                // number, so the snapshot matches that supplement rather than the
                                // vehicle's latest row.
                                VehicleDto prevVehicleDto = _iVehicleQueryService.fetchVehicleDetails(prevVehSuppDto.VehID, prevVehSuppDto.SeqNo);

                                // The comparisons form a chain. Registrant data is compared only
                                // when vehicle info is unchanged, and owner addresses only when
                                // registrant info is also unchanged. So at most one of these
                                // stages logs differences.
                                IList vehicleInfoResult = Compare(vehicleDto, prevVehicleDto);
                                if (vehicleInfoResult.Count > 0)
                                {
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because in Vehicle Info following info changed.\n" +
                                                getCommaSeperatedString(vehicleInfoResult));
                                }
                                else if (prevRegDto != null)
                                {
                                    IList registrantInfoResult = Compare(regDto, prevRegDto);
                                    if (registrantInfoResult.Count > 0)
                                    {
                                        checkStatus = true;
                                        logger.info(string.Format("Vehicle Permit generated because in Registrant Info following info changed.{0}" +
                                                                  getCommaSeperatedString(registrantInfoResult), Environment.NewLine));
                                    }
                                    else
                                    {
                                        // Owner addresses are found by registrant id. The current
                                        // ones come from this supplement's RegId and the previous
                                        // ones from the previous supplement's RegId, with "P"
                                        // feeding the physical checks and "M" the mailing checks.
                                        McsIrRegOwnerAddrDto CurPhyReg = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehSuppDto.RegId);
                                        McsIrRegOwnerAddrDto CurMalReg = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehSuppDto.RegId);
                                        McsIrRegOwnerAddrDto PreviousPhyReg = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", prevVehSuppDto.RegId);
                                        McsIrRegOwnerAddrDto PreviousMalReg = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", prevVehSuppDto.RegId);
                                        IList phyRegResult = new ArrayList();
                                        IList malRegResult = new ArrayList();
                                        // Same added-or-removed versus changed rule as for the
                                        // fleet addresses: presence on one side only triggers the
                                        // report directly, and presence on both sides goes through
                                        // Compare.
                                        if (CurPhyReg != null && PreviousPhyReg != null)
                                        {
                                            phyRegResult = Compare(CurPhyReg, PreviousPhyReg);
                                        }
                                        else if (CurPhyReg != null && PreviousPhyReg == null || CurPhyReg == null && PreviousPhyReg != null)
                                        {
                                            checkStatus = true;
                                            logger.info("Vehicle Permit generated because Physical owner reg address either added or deleted");
                                        }
                                        if (CurMalReg != null && PreviousMalReg != null)
                                        {
                                            malRegResult = Compare(CurMalReg, PreviousMalReg);
                                        }
                                        else if (CurMalReg != null && PreviousMalReg == null || CurMalReg == null && PreviousMalReg != null)
                                        {
                                            checkStatus = true;
                                            logger.info("Vehicle Permit generated because Mailing ownerreg address either added or deleted");
                                        }
                                        if (phyRegResult.Count > 0)
                                        {
                                            checkStatus = true;
                                            logger.info("Vehicle Permit generated because in Physical reg owner address following info changed.\n" + getCommaSeperatedString(phyRegResult));
                                        }
                                        if (malRegResult.Count > 0)
                                        {
                                            checkStatus = true;
                                            logger.info("Vehicle Permit generated because in Mailing reg owner address following info changed.\n" + getCommaSeperatedString(malRegResult));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when there is no previous supplement, or when the supplement
                            // type is EOU. Only an RWC supplement is compared here, against the
                            // prior expiry year; every other supplement type gets a report
                            // unconditionally through the final else.
                            if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[1] { "RWC" }))
                            {
                                // The prior year is one less than the current expiry year,
                                // converted back to short for the DAO call.
                                short fltExpYear = Convert.ToInt16(Convert.ToInt32(vehSuppDto.FltExpYr) - 1);
                                // Takes the supplement with the highest supplement number for this
                                // vehicle in that prior year, which is the vehicle's last state in
                                // that year.
                                VehicleSupplementDto prevYearVehSuppDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(vehSuppDto.AccountNo, vehSuppDto.FleetNo, fltExpYear,
                                     vehSuppDto.FltExpM, vehSuppDto.VehID);
                                if (prevYearVehSuppDto != null)
                                {
                                    RegistrantDto prevRegDto = _registrantDao.fetchRegistrantDetails(prevYearVehSuppDto.RegId);
                                    // Repeats the GVW check and the vehicle, registrant and
                                    // owner-address chain of the previous-supplement branch, with
                                    // the prior-year supplement and its registrant as the
                                    // baseline.
                                    int baseJuringvw = _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                                        vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                        regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                                    int unLadenBaseJuringvw =
                                        _iVehicleSupplementCommandSevice.getGVW(prevYearVehSuppDto.AccountNo,
                                            prevYearVehSuppDto.FleetNo, prevYearVehSuppDto.FltExpYr, prevYearVehSuppDto.FltExpM,
                                            prevYearVehSuppDto.SuppNo, prevRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                                    if (!baseJuringvw.Equals(unLadenBaseJuringvw))
                                    {
                                        checkStatus = true;
                                        logger.info("Vehicle Permit Generated because ON Weight");
                                    }

                                    VehicleDto prevVehicleDto = _iVehicleQueryService.fetchVehicleDetails(
                                        prevYearVehSuppDto.VehID, prevYearVehSuppDto.SeqNo);

                                    IList vehicleInfoResult = Compare(vehicleDto, prevVehicleDto);
                                    if (vehicleInfoResult.Count > 0)
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because in Vehicle Info following info changed.\n" +
                                            getCommaSeperatedString(vehicleInfoResult));
                                    }
                                    else if (prevRegDto != null)
                                    {
                                        IList registrantInfoResult = Compare(regDto, prevRegDto);
                                        if (registrantInfoResult.Count > 0)
                                        {
                                            checkStatus = true;
                                            logger.info(
                                                "Vehicle Permit generated because in Registrant Info following info changed.\n" +
                                                getCommaSeperatedString(registrantInfoResult));
                                        }
                                        else
                                        {
                                            McsIrRegOwnerAddrDto CurPhyReg =
                                                _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P",
                                                    vehSuppDto.RegId);
                                            McsIrRegOwnerAddrDto CurMalReg =
                                                _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M",
                                                    vehSuppDto.RegId);
                                            McsIrRegOwnerAddrDto PreviousPhyReg =
                                                _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P",
                                                    prevYearVehSuppDto.RegId);
                                            McsIrRegOwnerAddrDto PreviousMalReg =
                                                _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M",
                                                    prevYearVehSuppDto.RegId);
                                            IList phyRegResult = new ArrayList();
                                            IList malRegResult = new ArrayList();
                                            if (CurPhyReg != null && PreviousPhyReg != null)
                                            {
                                                phyRegResult = Compare(CurPhyReg, PreviousPhyReg);
                                            }
                                            else if (CurPhyReg != null && PreviousPhyReg == null ||
                                                     CurPhyReg == null && PreviousPhyReg != null)
                                            {
                                                checkStatus = true;
                                                logger.info(
                                                    "Vehicle Permit generated because Physical owner reg address either added or deleted");
                                            }
                                            if (CurMalReg != null && PreviousMalReg != null)
                                            {
                                                malRegResult = Compare(CurMalReg, PreviousMalReg);
                                            }
                                            else if (CurMalReg != null && PreviousMalReg == null ||
                                                     CurMalReg == null && PreviousMalReg != null)
                                            {
                                                checkStatus = true;
                                                logger.info(
                                                    "Vehicle Permit generated because Mailing owner reg address either added or deleted");
                                            }
                                            if (phyRegResult.Count > 0)
                                            {
                                                checkStatus = true;
                                                logger.info(
                                                    "Vehicle Permit generated because in physical reg owner address following info changed.\n" +
                                                    getCommaSeperatedString(phyRegResult));
                                            }
                                            if (malRegResult.Count > 0)
                                            {
                                                checkStatus = true;
                                                logger.info(
                                                    "Vehicle Permit generated because in mailing reg owner address following info changed.\n" +
                                                    getCommaSeperatedString(malRegResult));
                                            }
                                        }
                                    }
                                    // Unlike the previous-supplement branch, RWC also compares
                                    // fleet addresses, current year against the prior year's
                                    // fleet. These checks run whatever the vehicle chain above
                                    // found.
                                    AddressDto currentYearPhysical = _iAddressQueryService
                                           .getAddress(vehSuppDto.AccountNo, "P", "I", vehSuppDto.FleetNo,
                                               vehSuppDto.FltExpYr);
                                    AddressDto currentYearMailing = _iAddressQueryService
                                        .getAddress(vehSuppDto.AccountNo, "M", "I", vehSuppDto.FleetNo,
                                            vehSuppDto.FltExpYr);
                                    // The prior-year fleet supplies the fleet number and expiry
                                    // year for the earlier address lookups, so those keys come
                                    // from that fleet record rather than from vehSuppDto.
                                    FleetDto prevYearFleet = _iFleetQueryService
                                        .fetchFleetDtoPreviousYear(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                                            vehSuppDto.FltExpYr, vehSuppDto.FltExpM);

                                    AddressDto prevYearPhysical = _iAddressQueryService
                                            .getAddress(vehSuppDto.AccountNo, "P", "I", prevYearFleet.FleetNbr,
                                                prevYearFleet.FltExpYear);
                                    AddressDto prevYearMailing = _iAddressQueryService
                                        .getAddress(vehSuppDto.AccountNo, "M", "I", prevYearFleet.FleetNbr,
                                            prevYearFleet.FltExpYear);

                                    IList phyAddrResult = new ArrayList();
                                    IList jurAddrResult = new ArrayList();

                                    if (currentYearPhysical != null && prevYearPhysical != null)
                                    {
                                        phyAddrResult = Compare(currentYearPhysical, prevYearPhysical);
                                    }
                                    else if (currentYearPhysical != null && prevYearPhysical == null ||
                                             (currentYearPhysical == null && prevYearPhysical != null))
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because fleet Physical address either added or deleted");
                                    }
                                    if (currentYearMailing != null && prevYearMailing != null)
                                    {
                                        jurAddrResult = Compare(currentYearMailing, prevYearMailing);
                                    }
                                    else if (currentYearMailing != null && prevYearMailing == null ||
                                             (currentYearMailing == null && prevYearMailing != null))
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because fleet Mailing address either added or deleted");
                                    }
                                    if (phyAddrResult.Count > 0)
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because in fleet-Physical address following info changed.\n" +
                                            getCommaSeperatedString(phyAddrResult));
                                    }
                                    if (jurAddrResult.Count > 0)
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because in fleet-Mailing address following info changed.\n" +
                                            getCommaSeperatedString(jurAddrResult));
                                    }

                                    // Only the operating-as name is compared here; the
                                    // registrant-name check of the CFF/CFN branch has no
                                    // counterpart for RWC.
                                    if (!StringUtil.equalsIgnoreCase(curFltDto.DBA, prevYearFleet.DBA))
                                    {
                                        checkStatus = true;
                                        logger.info(
                                            "Vehicle Permit generated because fleet Operatig As info changed.");
                                    }
                                }
                                else
                                {
                                    // A missing prior-year supplement leaves nothing to compare
                                    // against, and it always triggers a report.
                                    checkStatus = true;
                                    logger.info("Vehicle Permit generated because previous supplement's vehicle info is not there.");
                                }
                            }
                            else
                                checkStatus = true;
                        }
                    }
                }
            }
            // The verdict is written to generatePermitReport instead of being returned, so a
            // caller reads that member after this method finishes.
            generatePermitReport = checkStatus;
            logger.info("Exiting CredentialAssignment.CheckToGenerateVehiclePermitReport");
        }

        #endregion "Generating Vehicle Permit Report"

        /// <summary>
        /// Builds the sales-tax record for one vehicle supplement. Keys and sale details come from
        /// vehSuppDto and suppDto, and plate and MV numbers from registrantDto. Vehicle, buyer and
        /// seller details come from a vehicle-history enquiry. Nothing is saved here: the caller
        /// receives the filled McsIrSalesTaxDto. Connector errors go into ModelState but do not
        /// stop the build.
        /// </summary>
        private McsIrSalesTaxDto converttoSalesTaxDto(VehicleSupplementDto vehSuppDto, RegistrantDto registrantDto, SupplementDto suppDto)
        {
            logger.info("Entering CredentialAssignment.converttoSalesTaxDto");
            // Collects connector errors for ModelState; the same instance is also passed inside
            // the request object.
            AppErrors appErrors = new AppErrors();
            // Loaded by vehicle id alone, only to obtain the system id used as the search key.
            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID);
            LcsVehicleDto lcsVehicleDto = new LcsVehicleDto();
            UICInput inputobj = null;
            UICOutput uicOutputDto = null;
            // Searches by system VIN only, leaving plate and vin empty.
            GetVehicleHistoryEnquiryRequest historyparams = new GetVehicleHistoryEnquiryRequest
            {
              plate = "",
              systemVin = vehicleDto.getPhoenixVehId(),
              vin = "",
              searchCriteria = "SystemVin",

              appErrors = appErrors,
            };
            
              // The interface and operation names select which remote call the connector makes;
              // UNAME carries the current user id.
              inputobj = new UICInput
              {
                  ParameterDto = historyparams,
                  InterfaceName = "VELLENOService",
                  UNAME = webContext.UserId,
                  OperationName = "GetVehicleHistoryEnquiry"
              };

              // Runs under the current user's session context. A null result leaves lcsVehicleDto
              // as the empty instance created above.
              uicOutputDto = _iUICConnectorQueryService.execute(inputobj, webContext.ToSessionContext());
           
            if (uicOutputDto != null)
            {
                // Errors or messages are copied into ModelState for the view, but the method
                // carries on and builds the DTO regardless.
                if (Constants.AppUtil.extractErrors(uicOutputDto.AppErrors) != null ||
                    Constants.AppUtil.extractMessages(uicOutputDto.AppErrors) != null)
                {
                    appErrors.addAppErrors(uicOutputDto.AppErrors);
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

                // lcsVehicleDto starts as a new instance and is replaced only by a non-null
                // response, so it is never null below. Without a response, the vehicle, buyer and
                // seller fields take whatever an empty LcsVehicleDto holds. The string.Empty and
                // "N" fallbacks in the ternaries do not apply.
                if (uicOutputDto.ResponseDto != null)
                {
                    lcsVehicleDto = (LcsVehicleDto)uicOutputDto.ResponseDto;
                }
            }

            // Fee rows are requested for these three category codes. Only the first row returned
            // is used, both for the tax amount and for TaxRateInd.
            List<string> categoryCodes = new List<string>() { "RST", "08H", "01H" };
            List<VehicleSuppFeeDto> vehSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                                                 vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID, categoryCodes);
            // Stays 0 when no fee row is returned, so TaxAmt becomes 0 and TaxRateInd is left at
            // its default.
            var taxRate = default(decimal);
            if (vehSuppFeeDtos.Count > 0)
                taxRate = vehSuppFeeDtos[0].AdmFeeM;
            // The account, fleet, expiry and supplement keys come from suppDto, while VehId comes
            // from vehSuppDto.
            McsIrSalesTaxDto mcsIrSalesTaxDto = new McsIrSalesTaxDto();
            mcsIrSalesTaxDto.AccountNbr = suppDto.AccountNbr;
            mcsIrSalesTaxDto.FlNbr = suppDto.FltNbr;
            mcsIrSalesTaxDto.FlExpCcyy = suppDto.FltExpCcYy;
            mcsIrSalesTaxDto.FlExpMm = suppDto.FltExpMm;
            mcsIrSalesTaxDto.SupNbr = suppDto.SuppNbr;
            mcsIrSalesTaxDto.VehId = vehSuppDto.VehID;
            mcsIrSalesTaxDto.RecordId = 0;
            // An "I" sales type is stored as "N"; any other value is copied as it is.
            if (StringUtil.equalsIgnoreCase(vehSuppDto.HstSalesTypeInd, "I"))
            {
                mcsIrSalesTaxDto.HstSalesTypeInd = "N";
            }
            else
            {
                mcsIrSalesTaxDto.HstSalesTypeInd = vehSuppDto.HstSalesTypeInd;
            }
            mcsIrSalesTaxDto.OfficeId = webContext.OfficeId;
            // Keeps only the last character of the main-frame user id, so "OPR7" gives "7"; an
            // empty id gives an empty string.
            mcsIrSalesTaxDto.OperatorId = webContext.MainFrameUserId.Length >= 1 ? webContext.MainFrameUserId.Substring(webContext.MainFrameUserId.Length - 1, 1) : string.Empty;
            mcsIrSalesTaxDto.Vin = lcsVehicleDto != null ? lcsVehicleDto.Vin : string.Empty;
            mcsIrSalesTaxDto.MakeInd = lcsVehicleDto != null ? lcsVehicleDto.Make : string.Empty;
            mcsIrSalesTaxDto.ModelInd = lcsVehicleDto != null ? lcsVehicleDto.Model : string.Empty;
            mcsIrSalesTaxDto.VehCcyy = lcsVehicleDto != null ? lcsVehicleDto.Year : string.Empty;
            mcsIrSalesTaxDto.FuelTypeInd = lcsVehicleDto != null ? lcsVehicleDto.FuelType : string.Empty;
            mcsIrSalesTaxDto.LcsBodyType = lcsVehicleDto != null ? lcsVehicleDto.BodtType : string.Empty;
            mcsIrSalesTaxDto.VehClassInd = lcsVehicleDto != null ? lcsVehicleDto.VehClass : string.Empty;
            mcsIrSalesTaxDto.LcsVehicleStatus = lcsVehicleDto != null ? lcsVehicleDto.Status : string.Empty;
            mcsIrSalesTaxDto.LeaseInd = lcsVehicleDto != null ? lcsVehicleDto.LeaseInd : "N";
            // For sales type "D", the plate, MV and seller fields are blanked, while the dealer
            // numbers further down are kept only for "D". These tests use == and so are
            // case-sensitive, unlike the "I" test above.
            mcsIrSalesTaxDto.PlateNbr = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : registrantDto.PlateNbr;
            mcsIrSalesTaxDto.SupEffDt = vehSuppDto.LastUpdTs;
            // A null taxable amount becomes 0.
            mcsIrSalesTaxDto.SellPrice = vehSuppDto.TaxableM == null ? decimal.Zero : Convert.ToDecimal(vehSuppDto.TaxableM);
            // The fee amount is converted to text and back to decimal through
            // StringUtil.ConvertToDecimal.
            mcsIrSalesTaxDto.TaxAmt = StringUtil.ConvertToDecimal(taxRate.ToString());
            // MV1 wins over MV2 when both are set, and MvType below tests in the same order, so
            // the number and its type come from the same source. For example, MV1 empty and MV2
            // set gives MV2's number with type Constants.MVType.MV2.
            mcsIrSalesTaxDto.MvNbr = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty :
                                        !string.IsNullOrEmpty(registrantDto.MV1) ? registrantDto.MV1 :
                                        !string.IsNullOrEmpty(registrantDto.MV2) ? registrantDto.MV2 : string.Empty;
            mcsIrSalesTaxDto.MvType = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty :
                                        !string.IsNullOrEmpty(registrantDto.MV1) ? Constants.MVType.MV1 :
                                        !string.IsNullOrEmpty(registrantDto.MV2) ? Constants.MVType.MV2 : string.Empty;
            mcsIrSalesTaxDto.HstExemptionCd = vehSuppDto.HstExemptionCd;
            // Buyer fields fall back to 0 or an empty string when the enquiry returned no RegInfo.
            mcsIrSalesTaxDto.BuyerRin = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.Rin : 0 : 0;
            // Each RegType maps to a one-letter code, and any type not listed yields an empty
            // string. The buyer mapping includes OTHER as "O", while the seller mapping below has
            // FEDERAL as "F" instead.
            mcsIrSalesTaxDto.BuyerRegTypeInd = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.INDIVIDUAL ? "I" : lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.CORPORATION ? "C" :
                                                                                        lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.JOINT ? "J" : lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.OTHER ? "O" :
                                                                                        lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.PARTNERSHIP ? "P" : lcsVehicleDto.RegInfo.RegType == Utility.Standard.Util.RegType.HST ? "H" : string.Empty : string.Empty : string.Empty;
            mcsIrSalesTaxDto.BuyerName = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.Name : string.Empty : string.Empty;
            mcsIrSalesTaxDto.BuyerAddr = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.AddrLine1 : string.Empty : string.Empty;
            mcsIrSalesTaxDto.BuyerCity = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.City : string.Empty : string.Empty;
            mcsIrSalesTaxDto.BuyerJur = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.Jur : string.Empty : string.Empty;
            mcsIrSalesTaxDto.BuyerPostcode = lcsVehicleDto != null ? lcsVehicleDto.RegInfo != null ? lcsVehicleDto.RegInfo.PostalCode.ToString() : string.Empty : string.Empty;
            mcsIrSalesTaxDto.SellerRin = lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.Rin : 0 : 0;
            mcsIrSalesTaxDto.SellerRegTypeInd = lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.INDIVIDUAL ? "I" : lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.CORPORATION ? "C"
                    : lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.JOINT ? "J" : lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.FEDERAL ? "F" :
                    lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.PARTNERSHIP ? "P" : lcsVehicleDto.SellerRegInfo.RegType == Utility.Standard.Util.RegType.HST ? "H" : string.Empty : string.Empty : string.Empty;
            // Seller details are dropped for sales type "D" even when the enquiry returned them.
            mcsIrSalesTaxDto.SellerName = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.Name : string.Empty : string.Empty;
            mcsIrSalesTaxDto.SellerAddr = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.AddrLine1 : string.Empty : string.Empty;
            mcsIrSalesTaxDto.SellerCity = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.City : string.Empty : string.Empty;
            mcsIrSalesTaxDto.SellerJur = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.Jur : string.Empty : string.Empty;
            mcsIrSalesTaxDto.SellerPostcode = vehSuppDto.HstSalesTypeInd == "D" ? string.Empty : lcsVehicleDto != null ? lcsVehicleDto.SellerRegInfo != null ? lcsVehicleDto.SellerRegInfo.PostalCode : string.Empty : string.Empty;
            // RST maps to "13" and 08H to "8"; every other fee type maps to "1". With no fee rows
            // the field is not set.
            if (vehSuppFeeDtos.Count > 0)
                mcsIrSalesTaxDto.TaxRateInd = vehSuppFeeDtos[0].AdmFeeType == "RST" ? "13" : vehSuppFeeDtos[0].AdmFeeType == "08H" ? "8" : "1";
            mcsIrSalesTaxDto.PurchLoc = vehSuppDto.PurchLoc;
            // Dealer numbers are kept only for sales type "D"; otherwise, or when the source is
            // null, they are 0.
            mcsIrSalesTaxDto.HstBuyerDealerNbr = vehSuppDto.HstSalesTypeInd != "D" ? 0 : (vehSuppDto.HstBuyerDealerNbr == null ? 0 : Convert.ToInt32(vehSuppDto.HstBuyerDealerNbr));
            mcsIrSalesTaxDto.HstBuyerDealerOvrNbr = vehSuppDto.HstSalesTypeInd != "D" ? 0 : (vehSuppDto.HstBuyerDealerOvrNbr == null ? 0 : Convert.ToInt32(vehSuppDto.HstBuyerDealerOvrNbr));
            mcsIrSalesTaxDto.HstSellDealerNbr = vehSuppDto.HstSalesTypeInd != "D" ? 0 : (vehSuppDto.HstSellDealerNbr == null ? 0 : Convert.ToInt32(vehSuppDto.HstSellDealerNbr));
            mcsIrSalesTaxDto.HstSellDealerOvrNbr = vehSuppDto.HstSalesTypeInd != "D" ? 0 : (vehSuppDto.HstSellDealerOvrNbr == null ? 0 : Convert.ToInt32(vehSuppDto.HstSellDealerOvrNbr));
            mcsIrSalesTaxDto.PayReceiptDt = suppDto.PayReceiptDt;
            mcsIrSalesTaxDto.SeqNbr = 0;
            logger.info("Exiting CredentialAssignment.converttoSalesTaxDto");
            return mcsIrSalesTaxDto;
        }

        /// <summary>
        /// Returns oldNbr with its last digit run increased by one and all surrounding text
        /// unchanged.
        /// </summary>
        private string getNextNbr(string oldNbr)
        {
            logger.info("Entering CredentialAssignment.getNextNbr");
            var newSticker = "";
            // The lookbehind (\D|^) makes the match begin a whole digit run, and (?=\D*$) ensures
            // no digit follows it. So the match is the final digit run, and it fails only when
            // oldNbr contains no digit.
            var match = System.Text.RegularExpressions.Regex.Match(oldNbr,
                        @"(?<=(\D|^))\d+(?=\D*$)");
            var numbers =
                StringUtil.ConvertToInt(match.Value);
            // The number taken is the last run of digits that starts the string or follows a
            // non-digit and is followed only by non-digits to the end. For example "AB12CD34X"
            // yields 34, so the result is "AB12CD35X". The new value is then put back in place
            // of that digit run, keeping its width.
            var newstr = numbers + 1;
            // PadLeft only pads and never trims, so a carry widens the run: "X99Y" gives 100,
            // which is three digits, producing "X100Y". The Replace fallback is reached only when
            // oldNbr has no digit.
            newSticker = match.Success
                ? oldNbr.Substring(0, match.Index) + newstr.ToString().PadLeft(match.Length, '0') + oldNbr.Substring(match.Index + match.Length)
                : oldNbr.Replace(numbers.ToString(), newstr.ToString());
            logger.info("Exiting CredentialAssignment.getNextNbr");
            return newSticker;
        }
    }
}
