using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Renewal notice of the fleet the session context points at (account, fleet, expiry year and
    /// month), page by page: first page, cover page, vehicle list, mileage, and (DC) the renewal
    /// instructions. Each generate call fills its tables of the report DataSet given to Init,
    /// exports one PDF (or prints it when OutPutMode is OUTPUT_PRINT), adds the file to Files and
    /// advances the caller's file number. It also writes the emission test file of the fleets to
    /// renew (RENEWALUPOUT, with its control file in RENEWALUPCTLOUT) and loads the emission test
    /// results returned for them (RENEWALUPINSTFP).
    /// </summary>
    public class RenewalReport
    {
        public const string OUTPUT_PRINT = "P";
        public const string OUTPUT_PDF = "D";

        /// <summary>Emission file fields are separated by this character.</summary>
        private const char Separator = '|';

        private readonly FleetDao _fleetDao;
        private readonly AccountDao _accountDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly MileageDao _mileageDao;
        private readonly McsIrEmmisionTestDao _mcsIrEmmisionTestDao;
        private AppLogger logger = new AppLogger(typeof(RenewalReport));

        private DataSet _reportDataSet;
        private string _generationDate;

        public string OutPutMode { get; set; } = OUTPUT_PDF;
        public string ElectronicDeliveryDetails { get; set; }
        public string ElectronicDeliveryType { get; set; }

        /// <summary>The PDF files generated so far, in page order.</summary>
        public List<string> Files { get; } = new List<string>();

        public RenewalReport(FleetDao fleetDao, AccountDao accountDao, FleetVehicleDao fleetVehicleDao, MileageDao mileageDao,
            McsIrEmmisionTestDao mcsIrEmmisionTestDao)
        {
            _fleetDao = fleetDao;
            _accountDao = accountDao;
            _fleetVehicleDao = fleetVehicleDao;
            _mileageDao = mileageDao;
            _mcsIrEmmisionTestDao = mcsIrEmmisionTestDao;
        }

        /// <summary>
        /// Must run before the generate calls: keeps the notice date (printed as the caller
        /// formatted it) and the report DataSet and empties the file list.
        /// </summary>
        public void Init(SessionContext context, string generationDate, DataSet reportDataSet)
        {
            _generationDate = generationDate;
            _reportDataSet = reportDataSet ?? new DataSet();
            Files.Clear();
        }

        public void generateFirstPageReport(SessionContext context, ref int fileNumber, string deliveryType)
        {
            FleetDto fleet = getFleet(context);
            AccountDto account = _accountDao.getCANAccount(fleet.AccountNbr);
            export(context, ref fileNumber, deliveryType, "FirstPage", Urls.CrystalRepots.IrpRenewalNoticeFirstPage,
                toTable("RenewalFleet", new[] { fleet }), toTable("RenewalAccount", account == null ? new AccountDto[0] : new[] { account }));
        }

        public void generateCoverPageReport(SessionContext context, ref int fileNumber, string deliveryType)
        {
            FleetDto fleet = getFleet(context);
            export(context, ref fileNumber, deliveryType, "CoverPage", Urls.CrystalRepots.IrpRenewalNoticeCoverPage, toTable("RenewalFleet", new[] { fleet }));
        }

        public void generateVehicleReport(SessionContext context, ref int fileNumber, string deliveryType)
        {
            FleetDto fleet = getFleet(context);
            FleetVehicleDto[] vehicles = _fleetVehicleDao.fetchActiveVehicle(fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear, fleet.FltExpMonth) ?? new FleetVehicleDto[0];
            export(context, ref fileNumber, deliveryType, "Vehicles", Urls.CrystalRepots.IrpRenewalNoticeVehicles,
                toTable("RenewalFleet", new[] { fleet }), toTable("RenewalVehicle", vehicles));
        }

        /// <summary>
        /// forBatch: the batch run exports the mileage page even when the fleet has no mileage
        /// rows (a blank page to fill in); a reprint skips an empty page.
        /// </summary>
        public void generateMileageReport(SessionContext context, ref int fileNumber, string deliveryType, bool forBatch)
        {
            FleetDto fleet = getFleet(context);
            MileageDto[] mileage = _mileageDao.searchMileageForRenewal(fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear, fleet.FltExpMonth) ?? new MileageDto[0];
            if (mileage.Length == 0 && !forBatch)
            {
                return;
            }
            export(context, ref fileNumber, deliveryType, "Mileage", Urls.CrystalRepots.IrpRenewalNoticeMileage,
                toTable("RenewalFleet", new[] { fleet }), toTable("RenewalMileage", mileage));
        }

        public void generateRenewalInstructions(SessionContext context, ref int fileNumber, string deliveryType)
        {
            FleetDto fleet = getFleet(context);
            export(context, ref fileNumber, deliveryType, "Instructions", Urls.CrystalRepots.IrpRenewalInstructions, toTable("RenewalFleet", new[] { fleet }));
        }

        /// <summary>
        /// Writes the emission test request file: one line per active vehicle of each fleet
        /// (account, fleet, expiry year and month, vehicle id, unit, plate), and the control file
        /// with the record count. totalRecords is the number of vehicle lines written.
        /// </summary>
        public void generateRenewalEmissionReport(SessionContext context, FleetDto[] fleets, ref int totalRecords, AppErrors appErrors)
        {
            logger.debug("Entering RenewalReport.generateRenewalEmissionReport()");
            List<string> lines = new List<string>();
            foreach (FleetDto fleet in fleets ?? new FleetDto[0])
            {
                foreach (FleetVehicleDto vehicle in _fleetVehicleDao.fetchActiveVehicle(fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear, fleet.FltExpMonth) ?? new FleetVehicleDto[0])
                {
                    lines.Add(string.Join(Separator.ToString(), fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear, fleet.FltExpMonth,
                        vehicle.VehId, vehicle.UnitNo, vehicle.PlateNbr));
                }
            }
            totalRecords = lines.Count;
            string reportPath = ReportFolderPath.IRP.RENEWALUPOUT + DateTime.Now.ToString("dd-MM-yyyy") + "/"
                + AppUtil.getReportFileName(Urls.RenewalNoticeFileName.RenewalUpOutFile, CredentialFileSuffix.TEXT, string.Empty);
            string ctlPath = ReportFolderPath.IRP.RENEWALUPCTLOUT + DateTime.Now.ToString("dd-MM-yyyy") + "/"
                + AppUtil.getReportFileName(Urls.RenewalNoticeFileName.RenewalUpCtlOutFile, CredentialFileSuffix.TEXT, string.Empty);
            Directory.CreateDirectory(Path.GetDirectoryName(reportPath));
            Directory.CreateDirectory(Path.GetDirectoryName(ctlPath));
            File.WriteAllLines(reportPath, lines);
            File.WriteAllText(ctlPath, string.Join(Separator.ToString(), _mcsIrEmmisionTestDao.getMaxSequenceNo(), DateTime.Now.ToString("yyyyMMdd"), lines.Count));
            logger.debug("Exiting RenewalReport.generateRenewalEmissionReport()");
        }

        /// <summary>
        /// Loads the emission test results returned in RENEWALUPINSTFP (the request layout followed
        /// by the test status) into a new control run. totalRecords counts the lines read,
        /// successRecords the rows stored; a line that can't be read is skipped.
        /// </summary>
        public void uploadEmissionReport(SessionContext context, ref int successRecords, ref int totalRecords)
        {
            logger.debug("Entering RenewalReport.uploadEmissionReport()");
            string folder = ReportFolderPath.IRP.RENEWALUPINSTFP;
            FileInfo file = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().OrderByDescending(f => f.LastWriteTime).FirstOrDefault() : null;
            if (file == null)
            {
                return;
            }
            int controlUid = _mcsIrEmmisionTestDao.getMaxControlUID() + 1;
            _mcsIrEmmisionTestDao.insertMcsIrEmmisionTestCtrlDto(new McsIrEmmisionTestCtrlDto
            {
                ControlUid = controlUid,
                JobCtrlFileName = file.Name,
                ProcessStatus = "C",
                ProcessEndDt = DateTime.Now.ToString("yyyyMMdd"),
                WorkStationId = context.getWorkstationId(),
            });
            int uid = _mcsIrEmmisionTestDao.getMaxUID();
            foreach (string line in File.ReadAllLines(file.FullName).Where(l => l.Trim().Length > 0))
            {
                totalRecords++;
                string[] fields = line.Split(Separator);
                if (fields.Length < 8)
                {
                    continue;
                }
                _mcsIrEmmisionTestDao.insertMcsIrEmmisionTestDto(new McsIrEmmisionTestDto
                {
                    Uid = ++uid,
                    ControlUid = controlUid,
                    F403AccountNbr = StringUtil.ConvertToInt(fields[0]),
                    F406FlNbr = StringUtil.ConvertToInt(fields[1]),
                    FlExpCcyy = fields[2],
                    FlExpMm = fields[3],
                    F4A11Line = fields[4],
                    F4A13UnitNbr = fields[5],
                    Status = fields[7],
                    CreateTs = DateTime.Now,
                    CreateUserid = context.getUserId(),
                    LastUpdTs = DateTime.Now,
                    LastUpdUserid = context.getUserId(),
                    OfficeId = context.getOfficeId(),
                    WorkStationId = context.getWorkstationId(),
                });
                successRecords++;
            }
            logger.debug("Exiting RenewalReport.uploadEmissionReport()");
        }

        private FleetDto getFleet(SessionContext context)
        {
            FleetDto fleet = _fleetDao.fetchFleet(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
            if (fleet == null)
            {
                throw new Exception("RenewalReport: no fleet " + context.getAccountNumber() + "-" + context.getFleetNumber() + "-" + context.getFleetExpCcYy());
            }
            return fleet;
        }

        private void export(SessionContext context, ref int fileNumber, string deliveryType, string page, string reportName, params DataTable[] tables)
        {
            foreach (DataTable table in tables)
            {
                if (_reportDataSet.Tables.Contains(table.TableName))
                {
                    _reportDataSet.Tables.Remove(table.TableName);
                }
                _reportDataSet.Tables.Add(table);
            }
            DataTable notice = new DataTable("RenewalNotice");
            notice.Columns.Add("GenerationDate", typeof(string));
            notice.Columns.Add("DeliveryType", typeof(string));
            notice.Rows.Add(_generationDate, deliveryType);
            if (_reportDataSet.Tables.Contains(notice.TableName))
            {
                _reportDataSet.Tables.Remove(notice.TableName);
            }
            _reportDataSet.Tables.Add(notice);

            fileNumber++;
            string folder = ReportFolderPath.IRP.RenewalIRPBatchFilePath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            Directory.CreateDirectory(folder);
            string fileName = AppUtil.getReportFileName("RenewalNotice_" + context.getAccountNumber() + "_" + context.getFleetNumber() + "_" + page + "_" + fileNumber,
                CredentialFileSuffix.PDF, context.getUserId());
            bool print = OutPutMode == OUTPUT_PRINT;
            AppUtil.reportLoadAndExportToDisk(true, false, reportName, _reportDataSet, "", "", folder + fileName, print,
                ExportFormatType.PortableDocFormat, null, print ? ElectronicDeliveryDetails : null);
            Files.Add(folder + fileName);
        }

        /// <summary>A table with one column per readable public property of T and one row per item.</summary>
        private static DataTable toTable<T>(string name, IEnumerable<T> items)
        {
            DataTable table = new DataTable(name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo p in properties)
            {
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                table.Columns.Add(p.Name, type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) ? type : typeof(string));
            }
            foreach (T item in items)
            {
                table.Rows.Add(properties.Select(p =>
                {
                    object v = p.GetValue(item);
                    return v == null ? DBNull.Value : (table.Columns[p.Name].DataType == typeof(string) ? (object)v.ToString() : v);
                }).ToArray());
            }
            return table;
        }
    }
}
