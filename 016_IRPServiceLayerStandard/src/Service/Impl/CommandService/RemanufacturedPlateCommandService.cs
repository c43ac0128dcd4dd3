/*
 * Builds a CSV report of remanufactured plates for a date range, then marks each reported plate as
 * sent in the database. generateFileForRemanufacturedPlate is the batch entry point: it calls
 * generateRemanufacturedPlateCSV and records any failure in the BatchResponse before rethrowing.
 * generateRemanufacturedPlateCSV loads the plates from McsIrRemanufacturedPlateDao and looks up
 * fleet names and registrant details through the query services and VehicleSupplementDao. It fills
 * a DataTable whose columns come from an XML schema and hands it to generateCSVFile. The
 * sent-status updates are collected during the loop but written only after the file is complete.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

using Constants = Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public  class RemanufacturedPlateCommandService : IRemanufacturedPlateCommandService
    {
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly  IFleetQueryService _iFleetQueryService;
        private readonly McsIrRemanufacturedPlateDao _mcsIrRemanufacturedPlateDao;
        private static AppLogger logger = new AppLogger(typeof(RemanufacturedPlateCommandService));

        public RemanufacturedPlateCommandService(VehicleSupplementDao vehicleSupplementDao, IVehicleQueryService iVehicleQueryService, IFleetQueryService iFleetQueryService,McsIrRemanufacturedPlateDao mcsIrRemanufacturedPlateDao)
        {
            _mcsIrRemanufacturedPlateDao = mcsIrRemanufacturedPlateDao;
            _iFleetQueryService = iFleetQueryService;
            _vehicleSupplementDao = vehicleSupplementDao;
            _iVehicleQueryService = iVehicleQueryService;
        }

        /// <summary>
        /// The file path returned by generateRemanufacturedPlateCSV is discarded here. The results
        /// callers can see are the written file, the updated plates, and the counts and text placed
        /// in batchResponse.
        /// </summary>
        public  void generateFileForRemanufacturedPlate(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchResponse)
        {
            logger.info("Entering RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate()");
            batchResponse.Info.Append("Entering RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate()");

            string destinyFilePath = Constants.ReportFolderPath.IRP.DESTINYFilePath;
            string remainingTimeFile = string.Empty;
            int recordCount = 0;

            List<McsIrRemanufacturedPlateDto> mcsIrutomRemPlateDtoList = new List<McsIrRemanufacturedPlateDto>();

            try
            {
                recordCount = 0;
                // recordCount is passed by ref and holds the number of plates read once the call
                // returns.
                generateRemanufacturedPlateCSV( context, fromDate, toDate, batchResponse,  ref recordCount);

            }

            catch (Exception e)
            {
                // The message and the exception are stored in batchResponse so the batch caller
                // keeps them, then the exception is rethrown. The exception from the CSV method is
                // already wrapped once, so the final one nests two layers.
                batchResponse.Info.Append("Exception occured at RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Exception in RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate():" + e.Message, e);
            }

            batchResponse.Info.Append("Exiting RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate():");

            logger.info("Exiting RemanufacturedPlateServiceImpl.generateFileForRemanufacturedPlate()");
        }
        /// <summary>
        /// Returns the full path of the written file. Each plate is marked sent only after the
        /// file is written, so no plate is marked sent without appearing in a report.
        /// </summary>
        public  string generateRemanufacturedPlateCSV(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchResponse,   ref int recordCount)
        {
            logger.debug("Entering RemanufacturedPlateServiceImpl.generateRemanufacturedPlateCSV()");
            DataSet ds = new DataSet();
            // The schema defines the RemanufacturedPlate table and its column names, which become
            // the CSV header row. A schema without that table leaves the lookup below null, and
            // the method then throws.
            ds.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string fileName = string.Empty;
            string fileNameWithPath = string.Empty;

            try
            {
                string emptyRow = "";
                // One title for the single table added below, since generateCSVFile needs one
                // entry per table. The two leading commas place the title text in the third CSV
                // column.
                string[] csvFieldHdr = { ",, Remanufactured Plate Details" };
                List<DataTable> tables = new List<DataTable>();
                DataTable RemanufacturedPlateTable = ds.Tables["RemanufacturedPlate"];

                List<McsIrRemanufacturedPlateDto> mcsIrRemanufacturedPlateDtoList;

                mcsIrRemanufacturedPlateDtoList = _mcsIrRemanufacturedPlateDao.getMcsIrRemanufacturedPlateDtoForCSVFile(fromDate, toDate);

                // Set to the full count before the loop so it is right even for an empty list.
                // Inside the loop it is overwritten with the running index, which ends at the same
                // count.
                recordCount = mcsIrRemanufacturedPlateDtoList.Count;

                int index = 0;
                List<McsIrRemanufacturedPlateDto> sentPlateDtoList = new List<McsIrRemanufacturedPlateDto>();

                foreach (McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto in mcsIrRemanufacturedPlateDtoList)
                {
                    index++;
                    // A separate DTO carrying AccountNbr, VehId, SeqNbr and Uid, plus the sent
                    // status, user, office and timestamps, is queued for the update after the file
                    // is written. The plate read from the database is left unchanged.
                    McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDtoInput = new McsIrRemanufacturedPlateDto();
                    mcsIrRemanufacturedPlateDtoInput.AccountNbr = mcsIrRemanufacturedPlateDto.AccountNbr;
                    mcsIrRemanufacturedPlateDtoInput.VehId = mcsIrRemanufacturedPlateDto.VehId;

                    mcsIrRemanufacturedPlateDtoInput.SeqNbr = mcsIrRemanufacturedPlateDto.SeqNbr;
                    mcsIrRemanufacturedPlateDtoInput.Status = Constants.RemanufacturalStatusInd.SENT;
                    mcsIrRemanufacturedPlateDtoInput.SentInBatch = "Y";
                    mcsIrRemanufacturedPlateDtoInput.LastUpdUserid = context.getUserId();
                    mcsIrRemanufacturedPlateDtoInput.LastUpdTs = DateTime.Now;
                    mcsIrRemanufacturedPlateDtoInput.OfficeId = context.getOfficeId();
                    mcsIrRemanufacturedPlateDtoInput.BatchDate = DateTime.Now;
                    mcsIrRemanufacturedPlateDtoInput.Uid = mcsIrRemanufacturedPlateDto.Uid;
                    sentPlateDtoList.Add(mcsIrRemanufacturedPlateDtoInput);

                    // Legal name and DBA come from the fleet. When no fleet is found, both columns
                    // stay empty strings.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(mcsIrRemanufacturedPlateDto.AccountNbr, (short)mcsIrRemanufacturedPlateDto.FlNbr, (short)mcsIrRemanufacturedPlateDto.FlExpCcyy, (short)mcsIrRemanufacturedPlateDto.FlExpMm);
                    string legalName = "";
                    string dba = "";

                    if (fleetDto != null)
                    {
                        legalName = fleetDto.RegistrantName;
                        dba = fleetDto.DBA;
                    }

                    VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(mcsIrRemanufacturedPlateDto.AccountNbr, (short)mcsIrRemanufacturedPlateDto.FlNbr, (short)mcsIrRemanufacturedPlateDto.FlExpCcyy, (short)mcsIrRemanufacturedPlateDto.FlExpMm, (short)mcsIrRemanufacturedPlateDto.SupNbr, mcsIrRemanufacturedPlateDto.VehId);

                    // Starts as an empty RegistrantDto, so a plate with no vehicle supplement
                    // still reaches the row-filling branch, using default registrant values.
                    RegistrantDto registrantDto = new RegistrantDto();
                    if (vehicleSupplementDto != null)
                    {
                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                    }

                    DataRow row = RemanufacturedPlateTable.NewRow();
                    // If the registrant lookup returns null, the row is still added with every
                    // column unset. generateCSVFile writes such a row as empty fields between
                    // commas.
                    if (registrantDto != null)
                    {
                        row["Plate"] = registrantDto.PlateNbr;
                        row["Payment_dt"] = mcsIrRemanufacturedPlateDto.PaymentDate.Date.ToShortDateString();
                        row["Legal Name"] = legalName;
                        row["Operating As"] = dba;
                        row["Account Number"] = registrantDto.AccountNo;
                        row["Unit Number"] = registrantDto.UnitNo;
                        // Fleet and supplement numbers are zero-padded to three digits, so "7"
                        // becomes "007". The expiration below is year and month joined by a slash
                        // with no padding, so month 3 is written as 3.
                        row["Fleet Number"] = StringUtil.ConvertToShort(registrantDto.FleetNo).ToString("000");
                        row["Supplement Number"] = StringUtil.ConvertToShort(registrantDto.SupNo).ToString("000");
                        row["Fleet Expiration Year/MM"] = registrantDto.FlExpCcYy.ToString()+"/"+ registrantDto.FltExpMm.ToString();
                    }
                    RemanufacturedPlateTable.Rows.Add(row);

                    recordCount = index;
                    // Both batch counts are set to the same running total, so a plate whose
                    // lookups found nothing still counts as a success. An empty list leaves both
                    // counts untouched.
                    batchResponse.SuccessRecords = recordCount;
                    batchResponse.TotalRecords = recordCount;
                }
               
                string remanufacturedPlatesReport = Constants.ReportFolderPath.IRP.RemanufacturedPlates;
                // The name ends with the current time to the second in MM.dd.yyyy.HH.mm.ss form.
                // getReportFileName then receives the CSV suffix and the user id to build the full
                // path.
                string fileNameWONOffice = remanufacturedPlatesReport + "Remanufactured_Plate_Details" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

                fileNameWithPath = Constants.AppUtil.getReportFileName(fileNameWONOffice, Constants.CredentialFileSuffix.CSV, context.getUserId());
                tables.Add(RemanufacturedPlateTable);

                if (!Directory.Exists(remanufacturedPlatesReport))
                {
                    Directory.CreateDirectory(remanufacturedPlatesReport);
                }
                // The empty string is written as the first header line. No explicit column headers
                // are used, so the header row comes from the schema's column names.
                generateCSVFile(tables, fileNameWithPath, emptyRow, csvFieldHdr, false, null);
                // If an update throws partway, the file already exists. Plates updated before the
                // failure stay marked sent, while the rest stay unmarked.
                foreach (McsIrRemanufacturedPlateDto sentPlateDto in sentPlateDtoList)
                {
                    _mcsIrRemanufacturedPlateDao.updateMcsIrRemanufacturedPlatesenttobatchprocessDto(sentPlateDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("RemanufacturedPlateServiceImpl.generateRemanufacturedPlateCSV():" + e);
                throw new Exception("Exception in RemanufacturedPlateServiceImpl.generateRemanufacturedPlateCSV():" + e.Message, e);
            }

            logger.debug("Exiting RemanufacturedPlateServiceImpl.generateRemanufacturedPlateCSV()");
            return fileNameWithPath;
        }

        /// <summary>
        /// Writes a blank line, then pellavelHeader, then reportHeader if one is given, then a
        /// blank line. Each table follows with its title from tableHeaders, a header row, its data
        /// rows and two blank lines. tableHeaders, and explicitColumnHraders when used, need one
        /// entry per table. Values holding commas, double quotes or line breaks are enclosed in
        /// double quotes so they stay in their column.
        /// </summary>
        public  void generateCSVFile(List<DataTable> listOfDataTables, string mergedFilePath, string pellavelHeader, string[] tableHeaders, bool useExplicitColumnheaders, string[] explicitColumnHraders, string reportHeader = "")
        {
            // Opened with append set to false, so any existing file at this path is overwritten.
            StreamWriter sWriter = new StreamWriter(mergedFilePath, false);
            // counter indexes tableHeaders and explicitColumnHraders in step with the table being
            // written.
            int counter = 0;
            sWriter.Write(sWriter.NewLine);
            sWriter.Write(pellavelHeader);
            sWriter.Write(sWriter.NewLine);
            if (!StringUtil.isEmpty(reportHeader))
            {
                sWriter.Write(reportHeader);
                sWriter.Write(sWriter.NewLine);
            }
            sWriter.Write(sWriter.NewLine);
            foreach (DataTable dataTable in listOfDataTables)
            {
                sWriter.Write(tableHeaders[counter]);
                sWriter.Write(sWriter.NewLine);
                int colcount = dataTable.Columns.Count;
                if (useExplicitColumnheaders)
                {
                    // An explicit header is written as one preformatted line, so it must already
                    // contain its own commas.
                    sWriter.Write(explicitColumnHraders[counter]);
                }
                else
                {
                    for (int j = 0; j < colcount; j++)
                    {
                        // Column names are written as they are, without the quoting applied to
                        // data values.
                        sWriter.Write(dataTable.Columns[j]);
                        if (j < colcount - 1)
                        {
                            sWriter.Write(",");
                        }
                    }
                }
                sWriter.Write(sWriter.NewLine);

                foreach (DataRow dr in dataTable.Rows)
                {
                    for (int j = 0; j < colcount; j++)
                    {
                        // A DBNull writes nothing, but the separator still follows, so every row
                        // keeps the same number of fields. For example, three columns with a null
                        // middle value give a,,c.
                        if (!Convert.IsDBNull(dr[j]))
                        {
                            string value = dr[j].ToString();
                            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                            {
                                // Embedded quotes are doubled inside the enclosing quotes, so the
                                // value 5" plate is written as "5"" plate".
                                value = "\"" + value.Replace("\"", "\"\"") + "\"";
                            }
                            sWriter.Write(value);
                        }
                        if (j < colcount - 1)
                        {
                            sWriter.Write(",");
                        }
                    }
                    sWriter.Write(sWriter.NewLine);
                }
                sWriter.Write(sWriter.NewLine);
                sWriter.Write(sWriter.NewLine);

                counter = counter + 1;
            }
            // Closing flushes the buffered output, so the file is not complete until this line
            // runs.
            sWriter.Close();
        }
    }
}
