/*
 * Decides whether a vehicle permit report should be produced for a vehicle supplement and writes
 * the answer to a ref flag. It compares the current weight, vehicle, registrant, owner addresses
 * and fleet data with an earlier supplement or fleet record. Compare walks the public properties
 * of two objects by reflection and returns the PropertyInfo of each property whose string values
 * differ, filtered by type-specific include or skip lists. getCommaSeperatedString turns that list
 * into property names for log messages. setMailingAddress copies mailing address values into an
 * owner address object and stamps it with the session user and office; lookups go through the
 * class's query-service and DAO fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(BillingCommandService));
        private static string VEHCILE_STS = "A";
        private static string DEL_VEH_STS = "D";
        
        #region Private Methods
        private McsIrRegOwnerAddrDto setMailingAddress(LcsVehicleDto lcsVehDto, string lcsMCity, string lcsMJur,
            string lcsMCountry, McsIrRegOwnerAddrDto ownerRegMailAddr, SessionContext context)
        {

                logger.info("Entering BillingCommandService : setMailingAddress()");
                if (lcsVehDto.RegInfo.MailAddrLine1 != null &&
                    !StringUtil.equalsIgnoreCase(ownerRegMailAddr.AddrLine1, lcsVehDto.RegInfo.MailAddrLine1))
                {
                    ownerRegMailAddr.AddrLine1 = lcsVehDto.RegInfo.MailAddrLine1;
                }
                else if (lcsVehDto.RegInfo.MailAddrLine1 == null)
                {
                    ownerRegMailAddr.AddrLine1 = string.Empty;
                }

                if (lcsMCity != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.City, lcsMCity))
                {
                    ownerRegMailAddr.City = lcsMCity;
                }
                else if (lcsMCity == null)
                {
                    ownerRegMailAddr.City = string.Empty;
                }

                if (lcsVehDto.RegInfo.MailPostalCode != null &&
                    !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Zip, lcsVehDto.RegInfo.MailPostalCode))
                {
                    ownerRegMailAddr.Zip = lcsVehDto.RegInfo.MailPostalCode;
                }
                else if (lcsVehDto.RegInfo.MailPostalCode == null)
                {
                    ownerRegMailAddr.Zip = string.Empty;
                }

                if (lcsMJur != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Jur, lcsMJur))
                {
                    ownerRegMailAddr.Jur = lcsMJur;
                }
                else if (lcsMJur == null)
                {
                    ownerRegMailAddr.Jur = string.Empty;
                }

                if (lcsMCountry != null && !StringUtil.equalsIgnoreCase(ownerRegMailAddr.Country, lcsMCountry))
                {
                    ownerRegMailAddr.Country = lcsMCountry;
                }
                else if (lcsMCountry == null)
                {
                    ownerRegMailAddr.Country = string.Empty;
                }

                // Audit fields are stamped on every call, even when no address field changed,
                // using the local clock from DateTime.Now.
                ownerRegMailAddr.LastUpdTs = DateTime.Now;
                ownerRegMailAddr.LastUpdUserid = context.getUserId();
                ownerRegMailAddr.OfficeId = context.OfficeId;

                logger.info("Exiting BillingCommandService : setMailingAddress()");
            return ownerRegMailAddr;
        }

	    /// <summary>
	    /// Plain data holder grouping an account number, a fleet number with its expiry year and
	    /// month as shorts, a vehicle id and two decimal credit amounts; it has no behavior of its
	    /// own.
	    /// </summary>
	    public class VehicleCreditVo
        {
            public Int32 AccountNbr
            {
                get;
                set;
            }

            public short FlNbr
            {
                get;
                set;
            }

            public short FlExpCCYY
            {
                get;
                set;
            }

            public short FlExpMn
            {
                get;
                set;
            }

            public int VehId
            {
                get;
                set;
            }

            public decimal AdValoremCredit
            {
                get;
                set;
            }

            public decimal WeightCredit
            {
                get;
                set;
            }


        }
	    #endregion


        /// <summary>
        /// Sets generatePermitReport to true when any check finds a difference or a rule calls for
        /// a permit report, and to false otherwise; the incoming value of the ref flag is never
        /// read. vehSuppDto keys every lookup, regDto and vehicleDto are the current registrant and
        /// vehicle compared against earlier records, and suppDto supplies the supplement type. No
        /// check ever resets the local flag to false, so once one finds a difference the result
        /// stays true. Later checks still run and log their own reasons, except where an else-if
        /// chain skips them.
        /// </summary>
        public void CheckToGenerateVehiclePermitReport(VehicleSupplementDto vehSuppDto, RegistrantDto regDto, VehicleDto vehicleDto, SupplementDto suppDto, ref bool generatePermitReport)
        {
            logger.info("Entering BillingCommandService : CheckToGenerateVehiclePermitReport()");
            var isReportGeneration = false;
            const bool renewalBatch = true;            
            // The current fleet is fetched up front because its DBA, and in the history branch its
            // RegistrantName, is compared with a previous fleet record further down.
            var fleetDto = _iFleetQueryService.getFleet(vehSuppDto.AccountNo, vehSuppDto.FleetNo,
                 vehSuppDto.FltExpYr, vehSuppDto.FltExpM);

            if (renewalBatch)
            {

                // These four service types produce a report without any comparison, matched
                // ignoring case. CFF and CFN produce none, since isReportGeneration stays false.
                // Every other service type goes through the comparison path below.
                if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, new[] { "AVE", "AAC", "AFL", "AXT" }))
                    isReportGeneration = true;
                //Don't print for corrections
                else if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, new[] { "CFF", "CFN" }))
                {
                    // Looks up the supplement that preceded this one for the same account, fleet,
                    // fleet expiry and vehicle; whether it exists, together with the supplement
                    // type, decides which comparison set runs.
                    var prevVehSupDto =
                        _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(vehSuppDto.AccountNo,
                            vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.VehID,
                            vehSuppDto.SuppNo);

                    // With a previous supplement and a supplement type other than EOU, the current
                    // state is compared with that supplement. When there is none, or the type is
                    // EOU, control goes to the else branch. There only RWC supplements are
                    // compared against the prior fleet year, and all others simply produce a
                    // report.
                    if (prevVehSupDto != null && !StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd,new[] { "EOU"}))
                    {
                        var prevRegDto = _registrantDao.fetchRegistrantDetails(prevVehSupDto.RegId);

                        // For a CWT service type only the gross vehicle weight is compared;
                        // vehicle, registrant and owner address changes are not checked on this
                        // path.
                        if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "CWT"))
                        {
                            // getGVW is called for both supplements, each with its own side's
                            // weight group and the base jurisdiction from settings. A weight group
                            // change therefore counts only when it changes the looked-up value.
                            var currentGroupWeight = _iVehicleQueryService.getGVW(vehSuppDto.AccountNo,
                                vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                            var prevGroupWeight = _iVehicleQueryService.getGVW(prevVehSupDto.AccountNo,
                                prevVehSupDto.FleetNo, prevVehSupDto.FltExpYr, prevVehSupDto.FltExpM,
                                prevVehSupDto.SuppNo, prevRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                            if (!currentGroupWeight.Equals(prevGroupWeight))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit Generated because ON Weight");
                            }

                        }
                        else
                        {
                            // Outside CWT the weight check is the first of several, and a weight
                            // change sets the flag without stopping the vehicle comparison that
                            // follows.
                            var currentGroupWeight = _iVehicleQueryService.getGVW(vehSuppDto.AccountNo,
                                vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                            var prevGroupWeight = _iVehicleQueryService.getGVW(prevVehSupDto.AccountNo,
                                prevVehSupDto.FleetNo, prevVehSupDto.FltExpYr, prevVehSupDto.FltExpM,
                                prevVehSupDto.SuppNo, prevRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                            if (!currentGroupWeight.Equals(prevGroupWeight))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit Generated because ON Weight");
                            }
                            // The previous vehicle row is fetched by the previous supplement's
                            // vehicle id and sequence number, so vehicle details are compared
                            // against the version that supplement refers to.
                            var prevVehDto = _iVehicleQueryService.fetchVehicleDetails(prevVehSupDto.VehID, prevVehSupDto.SeqNo);
                            var vehDtoDiff = Compare(vehicleDto, prevVehDto);
                            // A vehicle difference ends the chain: registrant and owner address
                            // checks run only when no vehicle property differs, so only the
                            // vehicle change is logged in that case.
                            if (vehDtoDiff.Count > 0)
                            {
                                isReportGeneration = true;
                                logger.info(
                                    "Vehicle Permit generated because in Vehicle Info following info changed.\n"
                                    + getCommaSeperatedString(vehDtoDiff));
                            }
                            else if (prevRegDto != null)
                            {
                                // Registrant comparison runs only when the previous registrant was
                                // found and the vehicle showed no change. Compare reports only
                                // plate, SSC, owner RIN, owner name and title number for
                                // registrants, and SSCNbr only when the current value is not
                                // blank.
                                IList regDtoDiff = Compare(regDto, prevRegDto);
                                if (regDtoDiff.Count > 0)
                                {
                                    isReportGeneration = true;
                                    // The property names are appended to the format string before
                                    // string.Format runs, and {0} becomes Environment.NewLine,
                                    // giving the same newline-then-names layout as the other
                                    // messages.
                                    logger.info(string.Format("Vehicle Permit generated because in Registrant Info following info changed.{0}" + getCommaSeperatedString(regDtoDiff), Environment.NewLine));
                                }
                                else
                                {
                                    // Owner addresses are read with codes P and M, which the log
                                    // messages below call physical and mailing, for both the
                                    // current and the previous registrant id; this happens only
                                    // when no registrant property differs.
                                    var phyOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehSuppDto.RegId);
                                    var mailOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehSuppDto.RegId);
                                    var prevPhyOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", prevVehSupDto.RegId);
                                    var prevMailOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", prevVehSupDto.RegId);

                                    // The diff lists start empty so the count checks below stay
                                    // valid when one or both addresses are missing and Compare is
                                    // never called.
                                    IList phyOwnerDiff = new ArrayList();
                                    IList mailOwnerDiff = new ArrayList();

                                    // When both addresses are present, Compare checks only the
                                    // address lines, city, jurisdiction and zip. When exactly one
                                    // is present, the address was added or removed, which alone
                                    // triggers a report. When both are absent, nothing has
                                    // changed.
                                    if (phyOwnerRegAddrDto != null && prevPhyOwnerRegAddrDto != null)
                                    {
                                        phyOwnerDiff = Compare(phyOwnerRegAddrDto, prevPhyOwnerRegAddrDto);
                                    }
                                    else if ((phyOwnerRegAddrDto == null && prevPhyOwnerRegAddrDto != null) || (phyOwnerRegAddrDto != null && prevPhyOwnerRegAddrDto == null))
                                    {
                                        isReportGeneration = true;
                                        logger.info("Vehicle Permit generated because Physical owner reg address either added or deleted");
                                    }

                                    if (mailOwnerRegAddrDto != null && prevMailOwnerRegAddrDto != null)
                                    {
                                        mailOwnerDiff = Compare(mailOwnerRegAddrDto, prevMailOwnerRegAddrDto);
                                    }
                                    else if ((mailOwnerRegAddrDto != null && prevMailOwnerRegAddrDto == null) || (mailOwnerRegAddrDto == null && prevMailOwnerRegAddrDto != null))
                                    {
                                        isReportGeneration = true;
                                        logger.info("Vehicle Permit generated because Mailing ownerreg address either added or deleted");
                                    }

                                    // Physical and mailing differences are checked independently,
                                    // so both can set the flag and log in the same call.
                                    if (phyOwnerDiff.Count > 0)
                                    {
                                        isReportGeneration = true;
                                        logger.info(
                                            "Vehicle Permit generated because in Physical reg owner address following info changed.\n"
                                            + getCommaSeperatedString(phyOwnerDiff));
                                    }
                                    if (mailOwnerDiff.Count > 0)
                                    {
                                        isReportGeneration = true;
                                        logger.info(
                                            "Vehicle Permit generated because in Mailing reg owner address following info changed.\n"
                                            + getCommaSeperatedString(mailOwnerDiff));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only RWC supplements are compared on this path, against the same
                        // vehicle's highest-numbered supplement in the fleet year before; any
                        // other supplement type here always gets a report.
                        if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new[] { "RWC" }))
                        {
                            // The prior fleet year is the current expiry year minus one, converted
                            // to short; Convert.ToInt16 throws OverflowException if the result
                            // falls outside the short range.
                            var fltyear = Convert.ToInt16(Convert.ToInt32(vehSuppDto.FltExpYr) - 1);

                            var prevFVehsupDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(
                                vehSuppDto.AccountNo, vehSuppDto.FleetNo, fltyear, vehSuppDto.FltExpM, vehSuppDto.VehID);
                            // A prior-year supplement is needed for any comparison; without one
                            // the else branch below turns the report on.
                            if (prevFVehsupDto != null)
                            {
                                // The same weight, vehicle, registrant and owner address checks as
                                // the previous-supplement path follow, but measured against the
                                // prior-year supplement and its registrant.
                                var prRegDto = _registrantDao.fetchRegistrantDetails(prevFVehsupDto.RegId);

                                var currentGroupWeight = _iVehicleQueryService.getGVW(vehSuppDto.AccountNo,
                                               vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo,
                                               regDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                                var prevGroupWeight = _iVehicleQueryService.getGVW(prevFVehsupDto.AccountNo,
                                    prevFVehsupDto.FleetNo, prevFVehsupDto.FltExpYr, prevFVehsupDto.FltExpM,
                                    prevFVehsupDto.SuppNo, prRegDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);

                                if (!currentGroupWeight.Equals(prevGroupWeight))
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit Generated because ON Weight");
                                }

                                var prevVehDto = _iVehicleQueryService.fetchVehicleDetails(prevFVehsupDto.VehID, prevFVehsupDto.SeqNo);
                                var vehDtoDiff = Compare(vehicleDto, prevVehDto);
                                // As on the previous-supplement path, a vehicle difference skips
                                // the registrant and owner address checks, while the fleet checks
                                // after this block still run.
                                if (vehDtoDiff.Count > 0)
                                {
                                    isReportGeneration = true;
                                    logger.info(
                                        "Vehicle Permit generated because in Vehicle Info following info changed.\n"
                                        + getCommaSeperatedString(vehDtoDiff));
                                }
                                else if (prRegDto != null)
                                {
                                    var regDtoDiff = Compare(regDto, prRegDto);
                                    if (regDtoDiff.Count > 0)
                                    {
                                        isReportGeneration = true;
                                        logger.info(
                                            "Vehicle Permit generated because in Registrant Info following info changed.\n"
                                            + getCommaSeperatedString(regDtoDiff));
                                    }
                                    else
                                    {
                                        var phyOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehSuppDto.RegId);
                                        var mailOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehSuppDto.RegId);
                                        var prevPhyOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", prevFVehsupDto.RegId);
                                        var prevMailOwnerRegAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", prevFVehsupDto.RegId);

                                        IList phyOwnerDiff = new ArrayList();
                                        IList mailOwnerDiff = new ArrayList();

                                        if (phyOwnerRegAddrDto != null && prevPhyOwnerRegAddrDto != null)
                                        {
                                            phyOwnerDiff = Compare(phyOwnerRegAddrDto, prevPhyOwnerRegAddrDto);
                                        }
                                        else if ((phyOwnerRegAddrDto == null && prevPhyOwnerRegAddrDto != null) || (phyOwnerRegAddrDto != null && prevPhyOwnerRegAddrDto == null))
                                        {
                                            isReportGeneration = true;
                                            logger.info("Vehicle Permit generated because Physical owner reg address either added or deleted");
                                        }

                                        if (mailOwnerRegAddrDto != null && prevMailOwnerRegAddrDto != null)
                                        {
                                            mailOwnerDiff = Compare(mailOwnerRegAddrDto, prevMailOwnerRegAddrDto);
                                        }
                                        else if ((mailOwnerRegAddrDto != null && prevMailOwnerRegAddrDto == null) || (mailOwnerRegAddrDto == null && prevMailOwnerRegAddrDto != null))
                                        {
                                            isReportGeneration = true;
                                            logger.info("Vehicle Permit generated because Mailing owner reg address either added or deleted");
                                        }

                                        if (phyOwnerDiff.Count > 0)
                                        {
                                            isReportGeneration = true;
                                            logger.info("Vehicle Permit generated because in physical reg owner address following info changed.\n" + getCommaSeperatedString(phyOwnerDiff));
                                        }
                                        if (mailOwnerDiff.Count > 0)
                                        {
                                            isReportGeneration = true;
                                            logger.info("Vehicle Permit generated because in mailing reg owner address following info changed.\n" + getCommaSeperatedString(mailOwnerDiff));
                                        }
                                    }

                                }

                                var fltPADto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                                    "P",
                                    "I",
                                    vehSuppDto.FleetNo,
                                    Convert.ToInt16(vehSuppDto.FltExpYr));
                                var fltMADto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                                    "M",
                                    "I",
                                    vehSuppDto.FleetNo,
                                    Convert.ToInt16(vehSuppDto.FltExpYr));

                                // The previous year's fleet record supplies the fleet number and
                                // expiry year for the older addresses, and its DBA for the
                                // Operating As check below.
                                var prvFltDto = _fleetDao.fetchFleetDtoPreviousYear(vehSuppDto.AccountNo,
                                    vehSuppDto.FleetNo,
                                    vehSuppDto.FltExpYr, vehSuppDto.FltExpM);
                                var fltPADtoPrv = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                                    "P",
                                    "I",
                                    prvFltDto.FleetNbr,
                                    prvFltDto.FltExpYear);
                                var fltMADtoPrv = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                                    "M",
                                    "I",
                                    prvFltDto.FleetNbr,
                                    prvFltDto.FltExpYear);

                                IList phyfltAddrDiff = new ArrayList();
                                IList malfltAddrDiff = new ArrayList();

                                // Fleet addresses follow the same rule as owner addresses. Both
                                // present gives a field comparison over Line1, Line2, CityDesc,
                                // JUR and ZIP. Exactly one present triggers a report as added or
                                // removed. Both absent is no change.
                                if (fltPADto != null && fltPADtoPrv != null)
                                {
                                    phyfltAddrDiff = Compare(fltPADto, fltPADtoPrv);
                                }
                                else if ((fltPADto == null && fltPADtoPrv != null) || (fltPADto != null && fltPADtoPrv == null))
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit generated because fleet Physical address either added or deleted");
                                }

                                if (fltMADto != null && fltMADtoPrv != null)
                                {
                                    malfltAddrDiff = Compare(fltMADto, fltMADtoPrv);
                                }
                                else if ((fltMADto != null && fltMADtoPrv == null) || (fltMADto == null && fltMADtoPrv != null))
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit generated because fleet mailing address either added or deleted");
                                }

                                if (phyfltAddrDiff.Count > 0)
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit generated because in fleet-Physical address following info changed.\n" + getCommaSeperatedString(phyfltAddrDiff));
                                }
                                if (malfltAddrDiff.Count > 0)
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit generated because in fleet-Mailing address following info changed.\n" + getCommaSeperatedString(malfltAddrDiff));
                                }

                                // DBA is compared ignoring case, so a change only in letter case
                                // does not trigger a report.
                                if (!StringUtil.equalsIgnoreCase(fleetDto.DBA, prvFltDto.DBA))
                                {
                                    isReportGeneration = true;
                                    logger.info("Vehicle Permit generated because fleet Operatig As info changed.");
                                }
                            }
                            else
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because previous supplement's vehicle info is not there.");
                            }
                        }
                        else
                            isReportGeneration = true;
                    }

                }
                else
                {

                    // These starting values are passed to the history lookup as they are;
                    // prevTransactionId goes by ref so the called method can write back into it.
                    var prevPmtRecordNumber = 0;
                    var prevTransactionCd = 1;
                    var prevTransactionId = 0;

                    var prevFleerRegistration = _iFleetQueryService.fetchFleetHistForInquiryTree(
                        vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM,
                        prevPmtRecordNumber, prevTransactionCd, ref prevTransactionId);

                    // Row 0 of the first table is taken as the previous fleet registration; with
                    // no rows nothing is compared and the flag stays false.
                    if (prevFleerRegistration.Tables[0].Rows.Count>0)
                    {
                        // FL_SRVC_TS is cast directly to DateTime, so the column must hold a
                        // DateTime value. It is then formatted as year-month-day
                        // hour:minute:second with milliseconds, as text for the fleet history
                        // query.
                        var lstUpdTs = ((DateTime)prevFleerRegistration.Tables[0].Rows[0]["FL_SRVC_TS"]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        var fltPADto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                            "P",
                            "I",
                            vehSuppDto.FleetNo,
                            Convert.ToInt16(vehSuppDto.FltExpYr));
                        var fltMADto = _iAddressQueryService.getAddress(vehSuppDto.AccountNo,
                            "M",
                            "I",
                            vehSuppDto.FleetNo,
                            Convert.ToInt16(vehSuppDto.FltExpYr));

                        // The fleet history record for that service timestamp supplies the older
                        // DBA and registrant name. Its last update timestamp goes to
                        // getHistAddress to fetch the historical P and M addresses. If the record
                        // is null, no fleet comparison is made.
                        var prFltDto = _iFleetQueryService.getFleetHistryforInquiry(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, lstUpdTs);
                        if (prFltDto != null)
                        {
                            var fltPADtoPrv = _iAddressQueryService.getHistAddress(vehSuppDto.AccountNo.ToString(),
                                "I",
                                "P",
                                prFltDto.getLastUpdTs(),
                                vehSuppDto.FleetNo,
                                Convert.ToInt16(vehSuppDto.FltExpYr));
                            var fltMADtoPrv = _iAddressQueryService.getHistAddress(vehSuppDto.AccountNo.ToString(),
                                "I",
                                "M",
                                prFltDto.getLastUpdTs(),
                                vehSuppDto.FleetNo,
                                Convert.ToInt16(vehSuppDto.FltExpYr));

                            IList phyfltAddrDiff = new ArrayList();
                            IList malfltAddrDiff = new ArrayList();

                            if (fltPADto != null && fltPADtoPrv != null)
                            {
                                phyfltAddrDiff = Compare(fltPADto, fltPADtoPrv);
                            }
                            else if ((fltPADto == null && fltPADtoPrv != null) || (fltPADto != null && fltPADtoPrv == null))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because fleet Physical address either added or deleted");
                            }

                            if (fltMADto != null && fltMADtoPrv != null)
                            {
                                malfltAddrDiff = Compare(fltMADto, fltMADtoPrv);
                            }
                            else if ((fltMADto != null && fltMADtoPrv == null) || (fltMADto == null && fltMADtoPrv != null))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because fleet Mailing address either added or deleted");
                            }

                            if (phyfltAddrDiff.Count > 0)
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because in fleet-Physical address following info changed.\n" + getCommaSeperatedString(phyfltAddrDiff));
                            }
                            if (malfltAddrDiff.Count > 0)
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because in fleet-Mailing address following info changed.\n" + getCommaSeperatedString(malfltAddrDiff));
                            }
                            // Beyond the checks on the prior-year path, this path also compares
                            // the registrant name; DBA and RegistrantName are each checked
                            // ignoring case.
                            if (!StringUtil.equalsIgnoreCase(fleetDto.DBA, prFltDto.Dba))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because fleet Operatig As info changed.");
                            }
                            if (!StringUtil.equalsIgnoreCase(fleetDto.RegistrantName, prFltDto.RegistrationName))
                            {
                                isReportGeneration = true;
                                logger.info("Vehicle Permit generated because fleet Registrant Name info changed.");
                            }
                        }
                    
                }
               }
            }

            // The ref parameter is written only here, so an exception thrown by any lookup above
            // leaves the caller's flag at the value passed in.
            generatePermitReport = isReportGeneration;
            logger.info("Exiting BillingCommandService : CheckToGenerateVehiclePermitReport()");

        }

        /// <summary>
        /// Returns the PropertyInfo of each property of dto1's runtime type whose value differs
        /// from the same-named property on dto2 and passes that type's filter. Values become
        /// strings through Convert.ToString, which gives an empty string for null, then are trimmed
        /// and compared case-sensitively. So null and an empty string match, while 'abc' and 'ABC'
        /// differ. dto2 must expose a readable property for every name dto1 has. For any dto1 type
        /// other than the five handled below, differing properties are never added.
        /// </summary>
        private IList Compare(object dto1, object dto2)
        {
            logger.info("Entering BillingCommandService : Compare()");
            // The list starts empty, so identical objects or an unhandled type yield an empty
            // list, which callers read as no change.
            IList lstDiffProp = new ArrayList();

            PropertyInfo[] properties = dto1.GetType().GetProperties();
            foreach (var prop in properties)
            {
                if (!Equals(StringUtil.trim(Convert.ToString(prop.GetValue(dto1, null))),
                    StringUtil.trim(Convert.ToString(dto2.GetType().GetProperty(prop.Name).GetValue(dto2, null)))))
                {
                    //Skip first level properties that we don't want to compare
                    if (dto1 is VehicleDto)
                    {
                        // VehicleDto works by exclusion: every differing property is reported
                        // except these names, matched ignoring case, so a new VehicleDto property
                        // is compared without changing this list.
                        if (StringUtil.equalsIgnoreCaseOr(prop.Name,
                            new[]
                            {"LastUpdUserId", "SequenceNo", "VehicleServiceTS", "LastUpdTs", "SharedFlag", "OfficeId", "PhoenixVehId", "CombinedAxles", "Seats","NADAInd","WheelBase","WorkStationId","ModelMakeOtherDesc"}))
                            continue;
                        lstDiffProp.Add(prop);
                    }
                    else if (dto1 is RegistrantDto)
                    {
                        // RegistrantDto, FleetDto, AddressDto and McsIrRegOwnerAddrDto work by
                        // inclusion, reporting only the listed names and ignoring any other
                        // difference. For RegistrantDto, SSCNbr counts only when the current value
                        // is not blank, so a current blank against an old value is not reported.
                        // The cast assumes SSCNbr holds a string.
                        if (StringUtil.equalsIgnoreCaseOr(prop.Name,
                            new[] { "PlateNbr", "SSCNbr", "OwnerRin", "OwnerName","TitleNo" }))
                        {
                            if (StringUtil.equalsIgnoreCase(prop.Name, "SSCNbr"))
                            {
                                if (!StringUtil.isBlank((string) prop.GetValue(dto1, null)))
                                    lstDiffProp.Add(prop);
                            }
                            else
                                lstDiffProp.Add(prop);
                            continue;
                        }
                    }
                    else if (dto1 is FleetDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop.Name,
                            new[] { "FleetNbr", "FltEffDate", "RegistrantName", "OfficeId" }))
                            lstDiffProp.Add(prop);
                        continue;
                    }
                    else if (dto1 is AddressDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop.Name,
                                        new[] { "Line1", "Line2", "CityDesc", "JUR","ZIP" }))
                            lstDiffProp.Add(prop);
                        continue;
                    }
                    else if (dto1 is McsIrRegOwnerAddrDto)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(prop.Name,
                                        new[] { "AddrLine1", "AddrLine2", "City", "Jur", "Zip" }))
                            lstDiffProp.Add(prop);
                        continue;
                    }
                }

                else if (prop.Name.Equals("PlateNbr") && prop.GetValue(dto1, null)?.ToString() == "" && dto2.GetType().GetProperty(prop.Name).GetValue(dto2, null)?.ToString() == "")
                {
                    // Reached only when the two values matched: a PlateNbr that is an empty string
                    // on both objects is reported as a difference. A null PlateNbr does not
                    // qualify because ?.ToString() yields null. This applies to any dto type with
                    // a property of that exact name.
                    lstDiffProp.Add(prop);
                    continue;
                }
            }
            logger.info("Exiting BillingCommandService : Compare()");
            return lstDiffProp;
        }

        /// <summary>
        /// Collects the Name of each entry and passes the names to
        /// StringUtil.getCommaSeparatedStringFromArray for log text. Every entry must be a
        /// PropertyInfo, as Compare produces, because foreach casts each element and throws
        /// InvalidCastException on anything else.
        /// </summary>
        private string getCommaSeperatedString(IList list)
        {
            logger.info("Entering BillingCommandService : getCommaSeperatedString()");
            List<string> lstProperties = new List<string>();
            foreach (PropertyInfo prop in list)
            {
                lstProperties.Add(prop.Name);
            }

            var commaSeperatedString = StringUtil.getCommaSeparatedStringFromArray(lstProperties.ToArray());
            logger.info("Exiting BillingCommandService : getCommaSeperatedString()");
            return commaSeperatedString;

        }
        
    }
}
