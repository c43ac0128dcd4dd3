/*
 * Suspends and reactivates an account's registrant records and writes a reinstatement letter as a
 * PDF. generatePrismSuspension loads the account's registrants and skips any whose fleet has the
 * CMV fleet type. For each remaining registrant whose USDOT number matches the account's client,
 * it sets status SUS and queues one pending McsIrPrismSuspVeh record per vehicle key.
 * activeRegstatus reverses the status change, and generateTearReinstatement fills a schema-typed
 * DataSet and exports a report to a folder named for the day. All three methods share the injected
 * DAOs and services, and each logs a failure at fatal level and rethrows it wrapped.
 */
namespace IRPServiceLayer.Util  {

    using System;
    using System.Linq;
    using System.Collections.Generic;
    using IRPDataLayer.Standard.Dao;
    using Utility.Standard.Util;
    using Utility.Standard.Dto.IRP;
    using IRPServiceLayer.Standard.Service.IQuery;
    using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
    using Utility.Standard.Dto.Enterprise;
    using System.Data;
    using Utility.Standard.Interface;
    using GenDataLayer.Standard.Dao;
    using GenServiceLayer.Standard.Service.IQuery;

    public class Suspension
    {

        private readonly FleetDao _fleetDao;
        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly McsIrPrismSuspVehDao _mcsIrPrismSuspVehDao;
        private readonly IMcsIrPrismSuspVehQueryService _iMcsIrPrismSuspVehQueryService;
        private readonly IUtilSettings utilSettings;
        private readonly IAppUtil appUtil;

        private AppLogger logger = new AppLogger(typeof(Suspension));

        /// <summary>
        /// Dependencies are only stored, with no null checks, so a missing one surfaces only when a
        /// method first uses it.
        /// </summary>
        public Suspension(FleetDao fleetDao, RegistrantDao registrantDao, VehicleDao vehicleDao, IAccountQueryService iAccountQueryService,
            ICustomerQueryService iCustomerQueryService, McsIrPrismSuspVehDao mcsIrPrismSuspVehDao, IMcsIrPrismSuspVehQueryService iMcsIrPrismSuspVehQueryService,
            IUtilSettings utilSettings, IAppUtil appUtil)
        {
            _mcsIrPrismSuspVehDao = mcsIrPrismSuspVehDao;
            _iCustomerQueryService = iCustomerQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iMcsIrPrismSuspVehQueryService = iMcsIrPrismSuspVehQueryService;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            _fleetDao = fleetDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
        }

        /// <summary>
        /// The mcsip argument goes into each updated registrant's MCSIP_LEVEL, while the queued
        /// record's ActionCd comes from the account's own MCSIP_LEVEL instead.
        /// </summary>
        public void generatePrismSuspension(SessionContext context, int accNo, string mcsip)
        {
            logger.debug("Entering Suspension.generatePrismSuspension()");

            List<RegistrantDto> lstRegDto = new List<RegistrantDto>();
            try
            {
                // The same query and arguments are used by activeRegstatus, so suspension and
                // reactivation work over the same set of registrants.
                lstRegDto = _registrantDao.getRegistrationDtoForTearSusp(accNo, (short)-1);
                // The account number is turned into a CAN to look up the client, whose usdotNo
                // decides which registrants are suspended.
                int can = _iAccountQueryService.getCan(StringUtil.ConvertToInt(new int?(accNo)));
                EntClientDto clientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                AccountDto account = _iAccountQueryService.getAccount(accNo);
                // With no registrants, the method returns without writing anything.
                if (lstRegDto.Count > 0)
                {
                    foreach (RegistrantDto regDto in lstRegDto)
                    {
                        // The fleet is fetched again for every registrant, with no caching across
                        // the loop.
                        FleetDto flDto = _fleetDao.fetchFleetDto(regDto.AccountNo, regDto.FleetNo, regDto.FlExpCcYy, regDto.FltExpMm);
                        // Registrants in CMV-type fleets get neither a status change nor a queued
                        // record.
                        if(StringUtil.equalsIgnoreCase(flDto.CMVFleetType,Constants.CMV_FLEET_TYPES.CMV))
                        {
                            continue;
                        }

                        // Registrants on the same account under a different USDOT number are left
                        // untouched.
                        if (clientDto.usdotNo.Equals(regDto.UsdotNo))
                        {
                            // Rows already in SUS keep their original status date, but they still
                            // reach the existence check below, so one suspended earlier without a
                            // queued record gets one now.
                            if (!regDto.RegStsCd.Equals("SUS"))
                            {
                                regDto.RegStsCd = "SUS";
                                regDto.MCSIP_LEVEL = mcsip.Equals("") ? "" : mcsip;
                                regDto.RegStsDt = DateTime.Now;
                                regDto.LastUpdTs = DateTime.Now;
                                regDto.LastUpdUserId = context.UserId;
                                regDto.WorkstationId = context.WorkstationId;
                                // Blank location or badge values are stored as empty strings
                                // rather than left as they were.
                                regDto.PortLocation = context.PermitIssueLocation.isNotBlank() ? context.PermitIssueLocation : string.Empty;
                                regDto.BadgeNumber = context.BadgeNbr.isNotBlank() ? context.BadgeNbr : string.Empty;
                                // Updates are issued one per registrant inside the loop, and this
                                // method opens no transaction around them.
                                _registrantDao.updateRegistrant(regDto);
                            }
                            // The check covers the full key of account, fleet, expiry year and
                            // month, supplement and vehicle, so running the method again does not
                            // queue a duplicate for the same vehicle.
                            bool prismSusExist = _iMcsIrPrismSuspVehQueryService.isPrismSusexist(regDto.AccountNo, regDto.FleetNo, regDto.FlExpCcYy, regDto.FltExpMm, regDto.SupNo, regDto.VehicleID);
                            if (!prismSusExist)
                            {
                                McsIrPrismSuspVehDto mcsIrPrismSuspVehDto2 = new McsIrPrismSuspVehDto();
                                // Both sequence values are drawn before the insert, so they are
                                // consumed even if the insert fails.
                                int nextCaseNbr = _registrantDao.getTEARNbrSeq();
                                int prismUpdateUidSeq = _iMcsIrPrismSuspVehQueryService.getPrismUIDSeq();
                                VehicleDto vehDto = _vehicleDao.getAllVehicleDetails(regDto.VehicleID);

                                mcsIrPrismSuspVehDto2.Uid = prismUpdateUidSeq;
                                // The case number is left-padded to six digits, so 42 becomes
                                // "000042", while 1234567 stays as is because PadLeft never
                                // truncates.
                                mcsIrPrismSuspVehDto2.CaseNbr = nextCaseNbr.ToString().PadLeft(6, '0');
                                mcsIrPrismSuspVehDto2.Vin = vehDto.VIN;
                                mcsIrPrismSuspVehDto2.PlateNbr = regDto.PlateNbr;
                                // The vehicle's SequenceNo is cast to short to fill ViolationCd.
                                mcsIrPrismSuspVehDto2.ViolationCd = (short)(vehDto.SequenceNo);
                                mcsIrPrismSuspVehDto2.ActionCd = StringUtil.ConvertToShort(account.MCSIP_LEVEL);
                                // New records start in PND status.
                                mcsIrPrismSuspVehDto2.ProcStatus = "PND";
                                mcsIrPrismSuspVehDto2.AccountNo = regDto.AccountNo;
                                mcsIrPrismSuspVehDto2.FleetNbr = regDto.FleetNo;
                                mcsIrPrismSuspVehDto2.FltExpMonth = regDto.FltExpMm;
                                mcsIrPrismSuspVehDto2.FltExpYear = regDto.FlExpCcYy;
                                mcsIrPrismSuspVehDto2.SupNo = regDto.SupNo;
                                mcsIrPrismSuspVehDto2.VehId = regDto.VehicleID;
                                mcsIrPrismSuspVehDto2.CreateUserid = context.getUserId();
                                mcsIrPrismSuspVehDto2.CreateTs = DateTime.Now;
                                mcsIrPrismSuspVehDto2.LastUpdUserid = context.getUserId();
                                mcsIrPrismSuspVehDto2.LastUpdTs = DateTime.Now;
                                mcsIrPrismSuspVehDto2.OfficeId = context.OfficeId;
                                mcsIrPrismSuspVehDto2.WorkStationId = context.WorkstationId;
                                mcsIrPrismSuspVehDto2.UsdotNo = clientDto.usdotNo;
                                mcsIrPrismSuspVehDto2.Tin = clientDto.tin;

                                _mcsIrPrismSuspVehDao.insertMcsIrPrismSuspVehDto(mcsIrPrismSuspVehDto2);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so callers always receive
                // a plain Exception carrying the full cause.
                logger.fatal("Exception occured in Suspension.generatePrismSuspension()-" + (e == null ? null : e.ToString()));
                throw new Exception("Exception @ Suspension.generatePrismSuspension() @ " + e.Message, e);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Sets back to ACT every SUS registrant whose USDOT number matches the account's client.
        /// </summary>
        public void activeRegstatus(SessionContext context, int accNo)
        {
            logger.debug("Entering Suspension.activeRegstatus()");

            try
            {
                List<RegistrantDto> lstRegDto = new List<RegistrantDto>();
                lstRegDto = _registrantDao.getRegistrationDtoForTearSusp(accNo, (short)-1);

                int can = _iAccountQueryService.getCan(accNo);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);

                // A null list is skipped here, whereas generatePrismSuspension relies on Count
                // directly.
                if (lstRegDto != null)
                {
                    // There is no CMV fleet check here, so SUS registrants in CMV fleets are
                    // reactivated too; MCSIP_LEVEL and any queued suspension records are left
                    // unchanged.
                    lstRegDto = lstRegDto.Where(a => a.UsdotNo.Equals(entClientDto.usdotNo) && a.RegStsCd.Equals("SUS")).ToList();
                    foreach (RegistrantDto regDto in lstRegDto)
                    {
                        regDto.RegStsCd = "ACT";
                        regDto.RegStsDt = DateTime.Now;
                        regDto.LastUpdTs = DateTime.Now;
                        regDto.LastUpdUserId = context.UserId;
                        regDto.WorkstationId = context.WorkstationId;
                        regDto.PortLocation = context.PermitIssueLocation.isNotBlank() ? context.PermitIssueLocation : string.Empty;
                        regDto.BadgeNumber = context.BadgeNbr.isNotBlank() ? context.BadgeNbr :  string.Empty;
                        _registrantDao.updateRegistrant(regDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in Suspension.activeRegstatus()-" + (e == null ? null : e.ToString()));
                throw new Exception("Exception @ Suspension.activeRegstatus() @ " + e.Message, e);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Builds the reinstatement letter from the fleet, client address and first registrant on
        /// the supplement, and returns the full path of the exported PDF.
        /// </summary>
        public string generateTearReinstatement(SuspensionLetterDto suspDto, DateTime runDate, SessionContext context)
        {
            DataSet ds = new DataSet();
            // The schema is read before the try block, so a failure here is neither logged nor
            // wrapped by this method.
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string pdfPath = "";
            try
            {
                FleetDto fleet = _fleetDao.fetchFleet(suspDto.AccountNbr, suspDto.FlNbr, suspDto.FlExpCcyy, suspDto.FlExpMm);
                int candNumber = _iAccountQueryService.getCan(suspDto.AccountNbr);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(candNumber);
                // Only the first element is used below; an empty result fails at the index and is
                // wrapped by the catch.
                RegistrantDto[] regDto = _registrantDao.getRegDetails(suspDto.AccountNbr, suspDto.FlNbr, suspDto.FlExpCcyy, suspDto.FlExpMm, suspDto.SupNbr);

                DataTable AccountInfo = ds.Tables["AccountInfo"];
                DataRow AccountInforow = AccountInfo.NewRow();

                DataTable FleetInfo = ds.Tables["FleetInfo"];
                DataRow FleetInforow = FleetInfo.NewRow();

                DataTable TearSuspension = ds.Tables["TearSuspension"];
                DataRow TearSuspensioow = TearSuspension.NewRow();

                FleetInforow["Name1"] = fleet.RegistrantName;
                FleetInforow["DBAName"] = fleet.DBA;
                FleetInforow["Can"] = fleet.AccountNbr;
                FleetInforow["FleetNo"] = fleet.FleetNbr;
                FleetInforow["FleetExpDt"] = fleet.FltExpYear;
                // Only the first client address is used, and city and county are joined with no
                // separator, so "Springfield" and "Greene" give "SpringfieldGreene".
                AccountInforow["PhAddr1"] = entClientDto.address[0].getAddrlineOne();
                AccountInforow["PhAddr2"] = entClientDto.address[0].city + entClientDto.address[0].county;
                // The letter date is six days after the first registrant's temporary authority
                // expiry, formatted with StringUtil.DateToString.
                TearSuspensioow["TearSupDate"] = StringUtil.DateToString(regDto[0].getTmpAuthExpDt().AddDays(6));
                AccountInfo.Rows.Add(AccountInforow);
                FleetInfo.Rows.Add(FleetInforow);
                TearSuspension.Rows.Add(TearSuspensioow);
                // Files are grouped under a folder named for today's date with a Correspondence
                // subfolder, created on first use.
                string path = Constants.ReportFolderPath.IRP.SuspensionNotSentFile + (DateTime.Now.ToString("MM-dd-yyyy")) + "//Correspondence//";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // The base name combines the account number with the current time down to
                // milliseconds.
                string FileName = "TearReinstatement_" + suspDto.AccountNbr.ToString() + "_" + (DateTime.Now.ToString("MM-dd-yyyy hh.mm.ss.fff"));
                // The suffix constant and the user id are passed along so that getReportFileName
                // produces the final file name.
                FileName = appUtil.getReportFileName(FileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                pdfPath = path + FileName;

                // The filled DataSet is rendered with the TearReinstatement report and written
                // directly to pdfPath.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TearReinstatement, ds, string.Empty, string.Empty, pdfPath);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateTearReinstatement():" + (e == null ? null : e.ToString()));
                throw new Exception("Exception in GenerateReport.generateTearReinstatement():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateTearReinstatement()");
            // The path is returned only after a successful export, because any failure above
            // throws instead.
            return pdfPath;

        }

    }
}
